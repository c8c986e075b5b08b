using System.Windows.Forms;
using AxActiveFormXSignPlayerProj;
using AxActiveFormXTokenEditorProj1;
using AxFontGenComponentLib;
using Xunit;

namespace GalraNo.Tests
{
    /// <summary>
    /// The AxHost wrappers of the three ActiveX controls. Mono has no COM, so the controls never
    /// attach: each wrapper can be built off screen, and its calls end in AxHost's
    /// InvalidActiveXStateException rather than reaching a control that is not there.
    /// </summary>
    public class InteropTests
    {
        [Fact]
        public void WrappersWithoutTheirControlRefuseTheirCalls()
        {
            using (AxFontGenComponent fontGen = new AxFontGenComponent())
            using (AxActiveFormXSignPlayer player = new AxActiveFormXSignPlayer())
            using (AxActiveFormXTokenEditor editor = new AxActiveFormXTokenEditor())
            {
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => fontGen.MyFontName = "Arial");
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => player.OpenFile("sign.opv"));
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => editor.SetTokenData(new byte[] { 1, 2 }));
            }
        }
    }
}
