using Xunit;

namespace Siemens.Energy.Siprotec.ALMCryptLibrary.Tests
{
    public class ALMCryptLibraryTests
    {
        // The ALM stand-in in stubs/alm refuses every request with this code.
        private const uint ALM_REFUSED = 0x101;
        private const string LicenseKey = "SI01DIG5000500";

        [Fact]
        public void ALMInitibraryGivesNoAnswerAndALMsCode()
        {
            using var library = new ALMCryptLibrary();
            Assert.Equal(string.Empty, library.ALMInitibrary(LicenseKey, out uint val));
            Assert.Equal(ALM_REFUSED, val);
        }

        [Fact]
        public void GrantSimulateIsRefused()
        {
            using var library = new ALMCryptLibrary();
            Assert.False(library.GrantSimulate(LicenseKey));
        }

        [Fact]
        public void GrantLicenseAutoTrialIsRefusedOnFirstActivationAndAfter()
        {
            using var library = new ALMCryptLibrary();
            Assert.Equal(string.Empty, library.GrantLicenseAutoTrial(LicenseKey, true));
            Assert.Equal(string.Empty, library.GrantLicenseAutoTrial(LicenseKey, false));
        }

        [Fact]
        public void FreeDIGSI5LicenseIsRefused()
        {
            using var library = new ALMCryptLibrary();
            Assert.False(library.FreeDIGSI5License(LicenseKey));
        }
    }
}
