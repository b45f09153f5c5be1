/*
 * Checks by reflection that the COM interop types of the nordator library fit together. Each
 * coclass interface must name its implementing class through CoClassAttribute and carry the GUID
 * of the interface. Every interface method must have a class method with the same parameter types,
 * DispId and PreserveSig flag. One fact applies the check to three interface triples.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using nordator;
using Xunit;

namespace Tests
{
    public class NordatorTests
    {
        /// <summary>
        /// Interfejs coclass wskazuje swoją klasę, ma Guid interfejsu, który klasa implementuje, a
        /// DispId każdej metody interfejsu równa się DispId tej metody w klasie.
        /// </summary>
        internal static void SprawdzCoClass(Type coclass, Type interfejs, Type klasa)
        {
            Assert.True(coclass.IsImport);
            Assert.Equal(klasa, coclass.GetCustomAttribute<CoClassAttribute>().CoClass);
            Assert.Equal(interfejs.GUID, coclass.GUID);
            Assert.True(coclass.IsAssignableFrom(klasa));
            Assert.True(klasa.IsImport);
            foreach (MethodInfo m in interfejs.GetMethods())
            {
                // The lookup uses the name plus exact parameter types, so each overload is paired
                // with its own counterpart; a missing counterpart yields null and the next
                // assertion throws.
                MethodInfo mk = klasa.GetMethod(m.Name, m.GetParameters().Select(p => p.ParameterType).ToArray());
                Assert.Equal(m.GetCustomAttribute<DispIdAttribute>().Value, mk.GetCustomAttribute<DispIdAttribute>().Value);
                // Masking with PreserveSig compares only that flag and ignores any other
                // implementation flags the two methods may differ in.
                Assert.Equal(m.MethodImplementationFlags & MethodImplAttributes.PreserveSig, mk.MethodImplementationFlags & MethodImplAttributes.PreserveSig);
            }
        }

        [Fact]
        public void Sterownik_InterfejsyCoClass()
        {
            SprawdzCoClass(typeof(printer), typeof(Iprinter), typeof(printerClass));
            SprawdzCoClass(typeof(convert), typeof(Iconvert), typeof(convertClass));
            SprawdzCoClass(typeof(ej), typeof(Iej), typeof(ejClass));
        }
    }
}
