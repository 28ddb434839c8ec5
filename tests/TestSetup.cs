using Xunit;

// The engine stand-in keeps one scene: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
