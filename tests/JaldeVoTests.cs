/*
 * Checks the printer-info interface, coclass and class types through NordatorTests.SprawdzCoClass.
 */
using JaldeVo;
using Xunit;

namespace Tests
{
    public class JaldeVoTests
    {
        [Fact]
        public void PrnInfo_InterfejsCoClass()
        {
            NordatorTests.SprawdzCoClass(typeof(PELSATRAPrnInfo), typeof(IOICPrnInfo), typeof(PELSATRAPrnInfoClass));
        }
    }
}
