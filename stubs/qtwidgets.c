/* Stand-in for Qt's objects, widgets and dialogs, QGraphicsEffect's meta-call, QMetaObject::activate
   with Qt's signal spy callbacks, QTimer::singleShot with its slot object, and the event processing
   that runs due single-shot slots. An object's first 8 bytes point at its state here. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef struct
{
    void *parent;
    int visible;
    int result;
    uint32_t win_id;
    int enabled;
} object_state;

static object_state *state_of(void *object) { return *(object_state **)object; }

void *QObjectConstruct(void *self, void *parent)
{
    object_state *state = calloc(1, sizeof *state);
    state->parent = parent;
    state->enabled = 1;
    *(object_state **)self = state;
    return self;
}

void *QDialogConstruct(void *self, void *parent, int flags)
{
    (void)flags;
    return QObjectConstruct(self, parent);
}

void QWidgetShow(void *self) { state_of(self)->visible = 1; }

int QWidgetClose(void *self)
{
    state_of(self)->visible = 0;
    return 1;
}

int QWidgetIsVisible(void *self) { return state_of(self)->visible; }

/* A widget gets its native window id when first asked for it. */
uint32_t QWidgetWinId(void *self)
{
    static uint32_t last_id = 0x10000;
    object_state *state = state_of(self);
    if (!state->win_id)
        state->win_id = ++last_id;
    return state->win_id;
}

/* QDialog::done: hide with the result, 1 Accepted and 0 Rejected. */
static void done(void *self, int result)
{
    state_of(self)->result = result;
    state_of(self)->visible = 0;
}

void QDialogAccept(void *self) { done(self, 1); }

void QDialogReject(void *self) { done(self, 0); }

int QDialogResult(void *self) { return state_of(self)->result; }

/* QMetaObject::activate tells the registered signal spy, as Qt does for its test tools. */
typedef struct
{
    void (*signal_begin_callback)(void *caller, int signal_index, void **argv);
    void (*slot_begin_callback)(void *caller, int method_index, void **argv);
    void (*signal_end_callback)(void *caller, int signal_index);
    void (*slot_end_callback)(void *caller, int method_index);
} signal_spy_callbacks;

static signal_spy_callbacks spy;

void qt_register_signal_spy_callbacks(const signal_spy_callbacks *callbacks) { spy = *callbacks; }

void QMetaObjectActivate(void *sender, void *meta_object, int signal_index, void **argv)
{
    (void)meta_object;
    if (spy.signal_begin_callback)
        spy.signal_begin_callback(sender, signal_index, argv);
    if (spy.signal_end_callback)
        spy.signal_end_callback(sender, signal_index);
}

/* QGraphicsEffect: signal enabledChanged(bool), slots setEnabled(bool) and update(), and the
   property enabled. */
static char graphics_effect_meta_object[24];

void *QGraphicsEffectConstruct(void *self, void *parent) { return QObjectConstruct(self, parent); }

int QGraphicsEffectIsEnabled(void *self) { return state_of(self)->enabled; }

static void set_enabled(void *self, int enabled)
{
    if (state_of(self)->enabled == enabled)
        return;
    state_of(self)->enabled = enabled;
    void *argv[] = {NULL, &enabled};
    QMetaObjectActivate(self, graphics_effect_meta_object, 0, argv);
}

enum { InvokeMetaMethod = 0, ReadProperty = 1, WriteProperty = 2, QueryPropertyUser = 8, RegisterPropertyMetaType = 11 };

int QGraphicsEffectMetacall(void *self, int call, int id, void **argv)
{
    if (call == InvokeMetaMethod)
    {
        if (id == 0)
            QMetaObjectActivate(self, graphics_effect_meta_object, 0, argv);
        else if (id == 1)
            set_enabled(self, *(unsigned char *)argv[1]);
        /* Id 2, update(), asks for a repaint: nothing is painted here. */
        return id - 3;
    }
    if ((call >= ReadProperty && call <= QueryPropertyUser) || call == RegisterPropertyMetaType)
    {
        if (id == 0 && call == ReadProperty)
            *(unsigned char *)argv[0] = (unsigned char)state_of(self)->enabled;
        else if (id == 0 && call == WriteProperty)
            set_enabled(self, *(unsigned char *)argv[0]);
        return id - 1;
    }
    return id;
}

/* QTimer::singleShot with a functor slot object: 12 bytes, the reference count at 0 and the
   closure, the native function the lambda's body runs, at 4. */
typedef struct
{
    void (*body)(void);
} closure;

typedef struct pending
{
    long long due;
    void *slot;
    struct pending *next;
} pending;

static pending *queue;

static long long now_ms(void)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return now.tv_sec * 1000LL + now.tv_nsec / 1000000;
}

/* Qt::PreciseTimer below two seconds, Qt::CoarseTimer from there. */
int DefaultTimerType(int msecs) { return msecs >= 2000 ? 1 : 0; }

void *ConstructSlotObject(void *memory, closure functor)
{
    int ref = 1;
    memcpy(memory, &ref, 4);
    memcpy((char *)memory + 4, &functor.body, sizeof functor.body);
    return memory;
}

void QTimerSingleShot(int msecs, int timer_type, void *receiver, void *slot)
{
    (void)timer_type;
    (void)receiver;
    pending *timer = malloc(sizeof *timer);
    pending **tail = &queue;
    timer->due = now_ms() + msecs;
    timer->slot = slot;
    timer->next = NULL;
    while (*tail)
        tail = &(*tail)->next;
    *tail = timer;
}

/* Runs each due single-shot slot once, then destroys its slot object. */
void QCoreApplicationProcessEvents(int flags)
{
    (void)flags;
    for (pending **link = &queue; *link;)
    {
        pending *timer = *link;
        if (timer->due > now_ms())
        {
            link = &timer->next;
            continue;
        }
        *link = timer->next;
        void (*body)(void);
        memcpy(&body, (char *)timer->slot + 4, sizeof body);
        body();
        free(timer->slot);
        free(timer);
        link = &queue;
    }
}
