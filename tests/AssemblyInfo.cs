// The tests share one HttpContext.Current and trace listeners, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
