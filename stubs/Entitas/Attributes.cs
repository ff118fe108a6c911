// Stands in for Entitas' code-generation attributes and its Unity namespace: plain stand-ins.
// The attributes only mark components for the generator; nothing reads them at run time.
namespace Entitas.CodeGeneration.Attributes {

    public class ContextAttribute : System.Attribute {
        public ContextAttribute(string contextName) { }
    }

    public class UniqueAttribute : System.Attribute { }
}

// Imported by a few scripts; none of its members is used.
namespace Entitas.Unity {
    static class EntitasUnity { }
}
