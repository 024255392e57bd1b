using Xunit;

// The engine stand-in, the event center and the data singletons are process-wide, as in the game: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
