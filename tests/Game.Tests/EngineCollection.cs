using Xunit;

// The stand-in engine is one static world: tests that run it take turns.
[CollectionDefinition("engine", DisableParallelization = true)]
public class EngineCollection { }
