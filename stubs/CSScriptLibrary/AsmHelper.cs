// Stand-in for CS-Script's CSScriptLibrary (not served by any registry): invokes a static method of a compiled script assembly by "TypeName.MethodName".
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace CSScriptLibrary {
    public class AsmHelper {
        private readonly Assembly _assembly;

        public AsmHelper(Assembly assembly) {
            _assembly = assembly;
        }

        public object Invoke(string methodName, params object[] list) {
            var args = list ?? new object[0];
            var dot = methodName.LastIndexOf('.');
            if (dot < 0) {
                throw new ApplicationException("Method name must be \"TypeName.MethodName\": " + methodName);
            }
            var typeName = methodName.Substring(0, dot);
            var name = methodName.Substring(dot + 1);

            // A "*.Name" wildcard finds no type here and throws, unlike CS-Script, which matches
            // the method on any type.
            var type = _assembly.GetType(typeName)
                ?? _assembly.GetTypes().FirstOrDefault(t => t.Name == typeName);
            if (type == null) {
                throw new ApplicationException("Type not found: " + typeName);
            }

            var methods = type.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Where(m => m.Name == name)
                .ToArray();
            var method = methods.Length == 1
                ? methods[0]
                : methods.FirstOrDefault(m => m.GetParameters().Length == args.Length);
            if (method == null) {
                throw new ApplicationException("Method not found: " + methodName);
            }

            try {
                return method.Invoke(null, args);
            } catch (TargetInvocationException e) when (e.InnerException != null) {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
