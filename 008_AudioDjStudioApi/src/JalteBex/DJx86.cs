namespace JalteBex
{
    /// <summary>
    /// The engine wrapper of a 32-bit process. The engine behind it is built for the word size of
    /// the machine it runs on (see the README's stand-ins), under one name, so the calls are
    /// DJx64's.
    /// </summary>
    internal class DJx86 : DJx64
    {
    }
}
