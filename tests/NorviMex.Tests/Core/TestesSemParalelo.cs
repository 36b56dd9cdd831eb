using Xunit;

// The app keeps static state (settings, Config, Application.Current): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
