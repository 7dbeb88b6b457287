global using Xunit;

// The store database is one file beside the program, as in the Desktop API: its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
