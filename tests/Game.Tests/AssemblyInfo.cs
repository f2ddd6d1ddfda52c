// The stand-in engine is one global world: tests must not run in parallel.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
