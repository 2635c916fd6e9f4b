/* Stand-in for the user-account SDK, a sign-in service: nobody signs in here. The current user is
   logged out and not a member unless a test's own call to QUserSetState says otherwise. The help
   window shows and hides, and its content follows the user when updated. The HTTP client runs
   from InitializeLibrary until it is stopped. */
#include <stdlib.h>

typedef struct
{
    int logged_in, member, type, active;
} user;

static user the_user;
static user *current_user = &the_user;

void **CurrentUser(void) { return (void **)&current_user; }

/* Nothing is stored on this machine to load. */
void QUserLoad(user *self) { (void)self; }

int QUserIsLoggedIn(user *self) { return self->logged_in; }

int QUserIsMember(user *self) { return self->member; }

int QUserType(user *self) { return self->type; }

int QUserIsActive(user *self) { return self->active; }

void QUserSetState(user *self, int logged_in, int member, int type, int active)
{
    self->logged_in = logged_in;
    self->member = member;
    self->type = type;
    self->active = active;
}

typedef struct
{
    int shown, active;
} help_state;

static help_state *help_of(void *help) { return *(help_state **)help; }

void *QUserHelpConstruct(void *self, void *parent, void *app)
{
    (void)parent;
    (void)app;
    *(help_state **)self = calloc(1, sizeof(help_state));
    return self;
}

void QUserHelpShow(void *self) { help_of(self)->shown = 1; }

void QUserHelpHide(void *self) { help_of(self)->shown = 0; }

void QUserHelpClose(void *self) { help_of(self)->shown = 0; }

int QUserHelpIsShown(void *self) { return help_of(self)->shown; }

int QUserHelpIsActive(void *self) { return help_of(self)->active; }

/* The help offers its content to a signed-in user only. */
void QUserHelpUpdate(void *self, int menu_update)
{
    (void)menu_update;
    help_of(self)->active = current_user->logged_in;
}

typedef struct
{
    int running;
} http_client;

static http_client the_client;
static http_client *current_client = &the_client;
static int library_initialized;

void **CurrentHttpClient(void) { return (void **)&current_client; }

void QHttpClientStop(http_client *self) { self->running = 0; }

int QHttpClientIsRunning(http_client *self) { return self->running; }

void InitializeLibrary(void)
{
    library_initialized = 1;
    the_client.running = 1;
}

void ShutdownLibrary(void) { library_initialized = 0; }

int IsLibraryInitialized(void) { return library_initialized; }
