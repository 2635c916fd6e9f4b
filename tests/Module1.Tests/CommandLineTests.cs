/*
 * Tests the module's command-line splitter. Split hands an ANSI copy of the line to
 * CommandLineToArgv and copies each returned entry into a managed string. It also checks that the
 * slot after the last argument holds null. A line of only spaces gives no arguments at all.
 */
using System.Runtime.InteropServices;
using Xunit;

public unsafe class CommandLineTests
{
    static string[] Split(string line)
    {
        byte* text = (byte*)Marshal.StringToHGlobalAnsi(line);
        int count;
        sbyte** argv = Module1.CommandLineToArgv((sbyte*)text, &count);
        var result = new string[count];
        for (int i = 0; i < count; i++)
        {
            result[i] = new string(argv[i]);
        }
        Assert.True(argv[count] == null);
        return result;
    }

    [Fact]
    public void SplitsQuotedArgumentsAndSkipsRunsOfSpaces()
    {
        Assert.Equal(new[] { "prog", "one", "two three", "four" }, Split("prog one \"two three\"  four"));
        Assert.Empty(Split("    "));
    }

    [Fact]
    public void TableHoldsOnePointerPerTwoCharacters()
    {
        Assert.Equal(new[] { "a", "b", "c", "d", "e", "f", "g", "h" }, Split("a b c d e f g h"));
    }
}
