using Xunit;

// The engine stand-in keeps one scene per process: test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
