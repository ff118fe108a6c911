/*
 * Declares an empty Compile class in the editor code-generation namespace.
 */
namespace Entitas.CodeGeneration.Unity.Editor {

    class Compile
    {
        
    }
}
