/*
 * Checks the module's memory and lifetime helpers against native state. It covers reference-count
 * decrements, string-list and node teardown, the aligned allocator, Json value construction and
 * turning a method token into a callable pointer. Where it can, it reads results back through Qt
 * or jsoncpp entry points instead of relying only on the module's return values.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class MemoryTests
{
    /// <summary>
    /// This binds jsoncpp's Json::Value::type() const by its mangled export name. The value pointer
    /// is passed as the implicit this.
    /// </summary>
    [DllImport("libjsoncpp.so.25", EntryPoint = "_ZNK4Json5Value4typeEv")]
    static extern Json.ValueType JsonValueType(void* value);

    [Fact]
    public void DerefCountKeepsStaticBlocksAndReportsTheLastReference()
    {
        QtPrivate.RefCount count;
        // The traced cases are: 0 returns false and stays 0, and -1 returns true and stays -1. A
        // count of 2 drops to 1 and returns true, then 1 drops to 0 and returns false. So false
        // marks the drop of the last reference, and neither 0 nor -1 is ever decremented.
        count.atomic = 0;
        Assert.False(Module1.DerefCount(&count));
        Assert.Equal(0, count.atomic);
        count.atomic = -1;
        Assert.True(Module1.DerefCount(&count));
        Assert.Equal(-1, count.atomic);
        count.atomic = 2;
        Assert.True(Module1.DerefCount(&count));
        Assert.Equal(1, count.atomic);
        Assert.False(Module1.DerefCount(&count));
        Assert.Equal(0, count.atomic);
    }

    [Fact]
    public void StringListReleasesItsStringsOnlyOnTheLastReference()
    {
        QString* text = Native.MakeString("node");
        QStringList list = default;
        // Appending to a zeroed list gives a node slot, and ConstructNode shares the text into it.
        // That is why the string is no longer detached.
        Module1.ConstructNode(null, (QListOfQString.Node*)Module1.QListDataAppend((QListData*)&list), text);
        Assert.Equal(0, Native.QStringIsDetached(text));
        *(int*)list.d = 2;
        Module1.DestroyStringList(&list);
        Assert.Equal(1, *(int*)list.d);
        Assert.Equal(0, Native.QStringIsDetached(text));
        Module1.DestroyStringList(&list);
        Assert.Equal(1, Native.QStringIsDetached(text));
    }

    [Fact]
    public void NodesAndDeletedStringsReleaseTheirText()
    {
        QString* text = Native.MakeString("shared");
        QString* copy = (QString*)Module1.@new(4);
        QListOfQString.Node node;
        Module1.ConstructNode(null, &node, text);
        Module1.DestroyNode(null, &node);
        Assert.Equal(1, Native.QStringIsDetached(text));
        Module1.QStringConstruct(copy, text);
        // With flag 0, the copy's share of the text is released and the same pointer comes back.
        Assert.True(Module1.DeleteQString(copy, 0) == copy);
        Assert.Equal(1, Native.QStringIsDetached(text));
        // Without bit 0 the object stays the caller's: it can be constructed again and deleted.
        Module1.QStringConstruct(copy, text);
        Assert.Equal(0, Native.QStringIsDetached(text));
        // With bit 0 set, the object's memory is freed as well. The text is still released, so it
        // ends up detached again.
        Module1.DeleteQString(copy, 1);
        Assert.Equal(1, Native.QStringIsDetached(text));
    }

    [Fact]
    public void AllocateAlignsLargeBlocksAndKeepsTheAllocatorsAddressBelow()
    {
        Assert.True(Module1.Allocate(null, 0) == null);
        char* small = Module1.Allocate(null, 100);
        Assert.True(small != null);
        char* large = Module1.Allocate(null, 2048);
        Assert.Equal(0UL, (ulong)large % 32);
        // The 8 bytes just below the aligned address hold the address the underlying allocation
        // returned. The gap of 8 to 39 bytes is the 8-byte slot plus up to 31 bytes of alignment
        // padding.
        ulong block = *(ulong*)((byte*)large - 8);
        Assert.InRange((ulong)large - block, 8UL, 39UL);
        // The block is freed at the address the allocator returned, with the size Allocate
        // requested. That is 2048 two-byte chars (4096 bytes) plus 39 bytes of slack. The 100-char
        // block is freed as 200 bytes.
        Module1.delete((void*)block, 4096 + 39);
        Module1.delete(small, 200);
    }

    [Fact]
    public void JsonValuesAreCopiedOrMadeNull()
    {
        byte* source = stackalloc byte[sizeof(Json.Value)];
        byte* copy = stackalloc byte[sizeof(Json.Value)];
        byte* empty = stackalloc byte[sizeof(Json.Value)];
        Module1.JsonValueConstruct((Json.Value*)source, Json.ValueType.arrayValue);
        Module1.ConstructJsonValue(copy, source);
        Assert.Equal(Json.ValueType.arrayValue, JsonValueType(copy));
        // A null source gives a value of nullValue type rather than a copy.
        Module1.ConstructJsonValue(empty, null);
        Assert.Equal(Json.ValueType.nullValue, JsonValueType(empty));
        Module1.DestroyJsonValue(source);
        Module1.DestroyJsonValue(copy);
        Module1.DestroyJsonValue(empty);
    }

    [Fact]
    public void ResolveMethodPointerCallsTheMethodOfTheToken()
    {
        int token = typeof(Module1).GetMethod("NearlyEqual", BindingFlags.NonPublic | BindingFlags.Static).MetadataToken;
        // The method's metadata token is passed in the pointer's place. ResolveMethodPointer turns
        // it into a pointer that can be called with NearlyEqual's signature.
        var nearlyEqual = (delegate*<float, float, float, bool>)Module1.ResolveMethodPointer((delegate*<void*>)token);
        Assert.True(nearlyEqual(1f, 1.25f, 0.5f));
        Assert.False(nearlyEqual(1f, 2f, 0.5f));
    }
}
