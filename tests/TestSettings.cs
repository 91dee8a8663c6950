// Mono's Windows Forms keeps one message loop for the windows of all threads, so the tests that
// open windows must not run side by side.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
