/*
 * Lists the selectable operations, with None as the zero default.
 */
namespace ObsaLor
{
    public enum Operation
    {
        None,
        ExpMerge,
        ExpDefrag,
        BookLearnFromBook,
        BookLearnFromPgn,
        BookLearnClear,
        Benchmark,
    }
}
