using Xunit;

// The screens share one X connection and the program's data folder: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
