using Xunit;

// The engine stand-in is static: tests drive the player one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection { }
