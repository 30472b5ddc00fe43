// Mono's WinForms on X11 is not safe with forms made on several threads at once, and the test host
// crashed now and then when collections ran side by side: the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
