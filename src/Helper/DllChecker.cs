/*
 * Walks the reference graph from this assembly and loads every referenced assembly, so a
 * dependency that cannot be loaded surfaces as an exception from CheckedDlls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace AppService.Helper
{
    public class DllChecker
    {
        private static List<Assembly> assemblies = new List<Assembly>();

        private static void FindDllReferenced(Assembly assembly)
        {
            var assemblyNames = assembly.GetReferencedAssemblies();
            foreach (var assemblyName in assemblyNames)
            {
                // Assembly.Load throws, for example FileNotFoundException, when a referenced file
                // cannot be found, and that exception passes up through the recursion.
                var referencedAssembly = Assembly.Load(assemblyName);
                // The static list stops recursion on cycles and shared references. It persists
                // across calls, so a second call only descends into assemblies not seen before.
                if (!assemblies.Contains(referencedAssembly))
                {
                    assemblies.Add(referencedAssembly);
                    FindDllReferenced(referencedAssembly);
                }
            }
        }
        public static bool CheckedDlls()
        {
            try
            {
                FindDllReferenced(Assembly.GetExecutingAssembly());
                return true;
               
            }
            catch (Exception ex)
            {
               throw ex;
            }
        }

    }
}
