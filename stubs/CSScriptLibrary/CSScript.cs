// Stand-in for CS-Script's CSScriptLibrary (not served by any registry): compiles C# script text into an in-memory assembly with Roslyn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;

namespace CSScriptLibrary {
    public class CompilerException : Exception {
        public CompilerException(string message) : base(message) {
        }
    }

    public static class CSScript {
        public static Assembly LoadCode(string scriptText, string assemblyFile, bool debugBuild, string[] refAssemblies) {
            var syntaxTree = CSharpSyntaxTree.ParseText(scriptText);
            var compilation = CSharpCompilation.Create(
                "Script" + Guid.NewGuid().ToString("N"),
                new[] { syntaxTree },
                GetReferences(refAssemblies),
                new CSharpCompilationOptions(
                    OutputKind.DynamicallyLinkedLibrary,
                    optimizationLevel: debugBuild ? OptimizationLevel.Debug : OptimizationLevel.Release));

            using (var stream = new MemoryStream()) {
                // With debugBuild, this stub only turns off optimization and emits no symbols,
                // whereas CS-Script's debugBuild produces debug information.
                var result = compilation.Emit(stream);
                if (!result.Success) {
                    var errors = result.Diagnostics
                        .Where(d => d.Severity == DiagnosticSeverity.Error)
                        .Select(d => d.ToString());
                    throw new CompilerException(string.Join(Environment.NewLine, errors));
                }
                var bytes = stream.ToArray();
                if (assemblyFile != null) {
                    File.WriteAllBytes(assemblyFile, bytes);
                }
                return Assembly.Load(bytes);
            }
        }

        private static List<MetadataReference> GetReferences(string[] refAssemblies) {
            var paths = new List<string>();
            var runtimeDirectory = Path.GetDirectoryName(typeof(object).Assembly.Location);
            foreach (var name in new[] { "System.Runtime.dll", "netstandard.dll" }) {
                var path = Path.Combine(runtimeDirectory, name);
                if (File.Exists(path)) {
                    paths.Add(path);
                }
            }
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies()) {
                if (!assembly.IsDynamic && !string.IsNullOrEmpty(assembly.Location)) {
                    paths.Add(assembly.Location);
                }
            }
            if (refAssemblies != null) {
                paths.AddRange(refAssemblies);
            }
            return paths
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .Select(p => (MetadataReference)MetadataReference.CreateFromFile(p))
                .ToList();
        }
    }
}
