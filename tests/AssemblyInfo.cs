// Mono's Windows Forms is not safe to use from two threads at once, and the host makes each
// amounts effect's token through its dialog: the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
