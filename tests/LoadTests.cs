using System.Linq;
using HarmonyLib;
using Xunit;

namespace ChaoticCompany.Tests
{
    public class LoadTests
    {
        [Fact]
        public void AwakeLogsAndAppliesEveryRegisteredPatch()
        {
            Assert.Contains("[Info   :ChaoticCompanyRandyRandomsWildRide] garfeild", Game.Log);
            // 46 patched methods over the 34 registered classes: none is lost to a class that fails.
            Assert.Equal(46, new Harmony("ChaoticCompanyRandyRandomsWildRide").GetPatchedMethods().Count());
        }
    }
}
