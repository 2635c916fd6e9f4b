/*
 * Checks the module's text conversions and comparisons on native strings, GUIDs, floats and byte
 * arrays. Inputs are built through Native, and the results are compared as managed values.
 */
using System;
using Xunit;

public unsafe class TextTests
{
    [Fact]
    public void ReplaceFontReplacesEveryOccurrenceFromTheStartEvenWhenTheNewFontContainsIt()
    {
        QString* qss = Native.MakeString("Arial; QLabel { font-family: Arial; }");
        // "Arial" occurs twice. The expected text replaces each occurrence exactly once, so the
        // "Arial" inside an inserted "Arial Black" is not matched again.
        Module1.ReplaceFont(qss, Native.MakeString("Arial"), Native.MakeString("Arial Black"));
        Assert.Equal("Arial Black; QLabel { font-family: Arial Black; }", Native.Text(qss));
    }

    [Fact]
    public void ToManagedStringReadsInlineAndHeapText()
    {
        Assert.Equal("short", Native.Text(Native.MakeString("short")));
        // The first text is 5 characters and the second 36. This covers both the short and the
        // long storage of a std::wstring.
        Assert.Equal("a text longer than the inline buffer", Native.Text(Native.MakeString("a text longer than the inline buffer")));
    }

    [Fact]
    public void ToManagedGuidReadsTheFieldsInMemoryOrder()
    {
        Guid guid = new Guid("0f8fad5b-d9cb-469f-a165-70867728950e");
        fixed (byte* bytes = guid.ToByteArray())
        {
            // ToByteArray lays out Data1, Data2 and Data3 little-endian, followed by the 8
            // remaining bytes. That is the memory layout of _GUID that ToManagedGuid reads.
            Assert.Equal(guid, Module1.ToManagedGuid((_GUID*)bytes));
        }
    }

    [Fact]
    public void NearlyEqualIsStrictAtItsTolerance()
    {
        // The difference of 0.25 is under the 0.5 tolerance. A difference of exactly 0.5 is not
        // under it, so the comparison is strict, and 1 against 0 differs by 1.
        Assert.True(Module1.NearlyEqual(1f, 1.25f, 0.5f));
        Assert.False(Module1.NearlyEqual(1f, 1.5f, 0.5f));
        Assert.False(Module1.NearlyEqual(1f, 0f, 0.5f));
    }

    [Fact]
    public void ByteArraysEqualComparesSizesThenBytes()
    {
        Environment.SetEnvironmentVariable("MODULE1_A", "value");
        Environment.SetEnvironmentVariable("MODULE1_B", "value");
        Environment.SetEnvironmentVariable("MODULE1_C", "valuf");
        Environment.SetEnvironmentVariable("MODULE1_D", "valu");
        QByteArray a, b, differentByte, shorter, empty, alsoEmpty;
        // Each name is 9 characters plus a terminating zero, so the names start at offsets 0, 10,
        // 20, 30 and 40. The last name is meant to be unset, so two empty arrays are compared.
        fixed (byte* name = System.Text.Encoding.ASCII.GetBytes("MODULE1_A\0MODULE1_B\0MODULE1_C\0MODULE1_D\0MODULE1_UNSET\0"))
        {
            Module1.QGetEnv(&a, (sbyte*)name);
            Module1.QGetEnv(&b, (sbyte*)name + 10);
            Module1.QGetEnv(&differentByte, (sbyte*)name + 20);
            Module1.QGetEnv(&shorter, (sbyte*)name + 30);
            Module1.QGetEnv(&empty, (sbyte*)name + 40);
            Module1.QGetEnv(&alsoEmpty, (sbyte*)name + 40);
        }
        Assert.True(Module1.ByteArraysEqual(&a, &b));
        Assert.False(Module1.ByteArraysEqual(&a, &differentByte));
        Assert.False(Module1.ByteArraysEqual(&a, &shorter));
        Assert.True(Module1.ByteArraysEqual(&empty, &alsoEmpty));
    }
}
