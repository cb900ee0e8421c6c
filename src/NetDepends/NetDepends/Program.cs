/*
 * Prints an assembly and, depth-first, every assembly it references, one full name per line,
 * loading each only for reflection. The shared Hashtable records each name string already visited,
 * so each is handled once and reference cycles end. A name that cannot be loaded is printed as
 * given, after the exception message.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;

namespace NetDepends {
    class Program {
        static void Main(string[] args) {
            if (args.Length != 1) {
                Console.WriteLine("usage: NetDepends <file>");
                return;
            }
            PrintDependencies(args[0]);
        }

        static void PrintDependencies(string AssemblyName) {
            if (ValidatedAssemblies.Contains(AssemblyName)) {
                return;
            }
            // The name is recorded before loading, so a failed load is not retried.
            ValidatedAssemblies.Add(AssemblyName, null);

            Assembly assembly = LoadAssembly(AssemblyName);
            if (assembly == null) {
                Console.WriteLine(AssemblyName);
                return;
            }

            Console.WriteLine(assembly.FullName);

            foreach (AssemblyName dependency in assembly.GetReferencedAssemblies()) {
                PrintDependencies(dependency.FullName);
            }
        }

        static Assembly LoadAssembly(String AssemblyName) {
            Assembly assembly = null;
            try {
                // An existing file path is loaded from disk; any other string, such as a
                // dependency's full name, is resolved by the loader.
                if (File.Exists(AssemblyName)) {
                    assembly = Assembly.ReflectionOnlyLoadFrom(AssemblyName);
                } else {
                    assembly = Assembly.ReflectionOnlyLoad(AssemblyName);
                }
                return assembly;
            }
            catch (Exception e) {
                Console.WriteLine(e.Message);
                return null;
            }
        }
        static Hashtable ValidatedAssemblies = new Hashtable();
    }
}
