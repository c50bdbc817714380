using Xunit;

// The stand-in unit is only up while the serial collection runs, and NoUnitTests needs it gone.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
