using Xunit;

// The program keeps its state in statics (Program.allow, the stand-ins' model and queues): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
