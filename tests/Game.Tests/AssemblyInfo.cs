// The engine stand-in is one static frame loop: tests that drive it must not run at the same time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
