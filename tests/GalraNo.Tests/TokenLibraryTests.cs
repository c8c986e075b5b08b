/*
 * Exercises the token library in a fresh temporary folder per test. DBTokenContentManager stores
 * tokens in test.db3, and UserControlTokenList reads them back into its grid. MediaPreview writes
 * a token's compact data to a .tok file before starting the player. TokenList.WriteToStream's
 * binary layout is read back field by field. The grid and preview tests call UseTempFolders first,
 * because their classes take paths from the static TokenLibrarySettings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TokenLibrary;
using TokenLibrary.MEProTokenCtrls;
using TokenLibrary.Preview;
using TokenLibrary.Token;
using Xunit;

namespace GalraNo.Tests
{
    /// <summary>
    /// Runs after the parallel tests, so no other test points the folders back at the data root
    /// (TokenLibrarySettings.InitSettings) while these use their own.
    /// </summary>
    [CollectionDefinition("TokenLibrarySettings", DisableParallelization = true)]
    public class TokenLibrarySettingsCollection
    {
    }

    /// <summary>
    /// 014 TokenLibrary: the token grid over test.db3, token preview through vgasignplayer.exe and
    /// the token serialisers. Each test points the library's folders at a fresh temporary folder.
    /// </summary>
    [Collection("TokenLibrarySettings")]
    public class TokenLibraryTests
    {
        /// <summary>
        /// Points SettingsDirectory and TemplateDirectory at one new, uniquely named folder, so
        /// leftovers from other runs cannot reach the grid. Returns the folder with a trailing
        /// separator, since callers append file names such as "test.db3" directly.
        /// </summary>
        private static string UseTempFolders()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tokenlib_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            TokenLibrarySettings.SettingsDirectory = dir;
            TokenLibrarySettings.TemplateDirectory = dir;
            return dir;
        }

        /// <summary>
        /// Builds a 16x8 token filled with one colour. Its compact data is "~~~TOKE2" followed by
        /// the name, so each token's bytes can be told apart after a round trip.
        /// </summary>
        private static TokenContent MakeToken(string name, Color color)
        {
            TokenContent token = new TokenContent(16, 8);
            token.Name = name;
            using (Graphics g = Graphics.FromImage(token.TokenImage)) g.Clear(color);
            token.setCompactData(Encoding.ASCII.GetBytes("~~~TOKE2" + name));
            return token;
        }

        private static DataGridView Grid(UserControlTokenList list)
        {
            return (DataGridView)list.Controls[0];
        }

        [Fact]
        public void GridListsStoredTokensByNameAndReturnsCheckedOnes()
        {
            UseTempFolders();
            DBTokenContentManager mgr = new DBTokenContentManager();
            Assert.True(mgr.AddToken(MakeToken("Zulu", Color.Blue)));
            Assert.True(mgr.AddToken(MakeToken("Alpha", Color.Red)));

            using (UserControlTokenList list = new UserControlTokenList())
            {
                DataGridView grid = Grid(list);
                Assert.Equal(2, grid.Rows.Count);
                // Rows come back sorted by name although Zulu was stored first. Column 0 is the
                // check box, 1 the thumbnail and 2 the name; the thumbnail keeps the token's fill.
                Assert.Equal("Alpha", grid.Rows[0].Cells[2].Value);
                Assert.Equal("Zulu", grid.Rows[1].Cells[2].Value);
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)grid.Rows[0].Cells[1].Value).GetPixel(1, 1).ToArgb());

                grid.Rows[1].Cells[0].Value = true;
                List<TokenContent> selected = list.GetCurrentSelectedTokens();

                Assert.Single(selected);
                Assert.Equal("Zulu", selected[0].Name);
                Assert.Equal("~~~TOKE2Zulu", Encoding.ASCII.GetString(selected[0].getCompactData()));
                // Reading the selection also unchecks the rows, so a second call returns nothing.
                Assert.Equal(false, grid.Rows[1].Cells[0].Value);
                Assert.Empty(list.GetCurrentSelectedTokens());
            }
        }

        [Fact]
        public void MissingOrEmptyDatabaseShowsEmptyGrid()
        {
            // The first list opens a folder with no database and leaves an empty test.db3 behind;
            // the second list opens that empty file.
            string dir = UseTempFolders();
            using (UserControlTokenList list = new UserControlTokenList())
                Assert.Equal(0, Grid(list).Rows.Count);
            Assert.True(File.Exists(dir + "test.db3"));
            using (UserControlTokenList list = new UserControlTokenList())
                Assert.Equal(0, Grid(list).Rows.Count);
        }

        [Fact]
        public void PreviewWritesCompactDataToATokFileForThePlayer()
        {
            string dir = UseTempFolders();
            TokenContent token = MakeToken("Preview", Color.Green);
            token.DisplaySize = new Size(128, 32);

            // The player is looked for beside the running program; the test host has none (the
            // build puts vgasignplayer.exe beside GalraNo.exe), so starting it fails here.
            Assert.Throws<System.ComponentModel.Win32Exception>(() => new MediaPreview(token).Play());

            // The .tok file is written before the player starts, so it exists even though Play
            // threw.
            string[] files = Directory.GetFiles(dir, "*.tok");
            Assert.Single(files);
            Assert.Equal(token.getCompactData(), File.ReadAllBytes(files[0]));
        }

        [Fact]
        public void SerialisersWriteTheTokenListStream()
        {
            TokenList list = new TokenList();
            list.Hint = "Hi";
            TokenDateTime date = new TokenDateTime();
            date.TokenContentType = TokenDateTime.DateTimeType.dt12Hour;
            TokenVariable variable = new TokenVariable();
            variable.VariableNum = 3;
            variable.HAlignment = StringAlignment.Far;
            list.m_TokenList.Add(date);
            list.m_TokenList.Add(variable);

            // ToArray copies the written bytes, so reading starts at offset 0 whatever position
            // the writer's stream was left at.
            BinaryReader br = new BinaryReader(new MemoryStream(list.WriteToStream().ToArray()));

            Assert.Equal("~~~TOKE2", Encoding.ASCII.GetString(br.ReadBytes(8)));
            // The hint is an Int32 length followed by ASCII bytes: "Hi" reads as 2, then 'H' and
            // 'i'.
            Assert.Equal("Hi", Encoding.ASCII.GetString(br.ReadBytes(br.ReadInt32())));
            Assert.Equal(5, br.ReadInt32());
            Assert.Equal(96, br.ReadInt32());
            Assert.Equal(48, br.ReadInt32());
            Assert.Equal(2, br.ReadInt32());
            Assert.Equal(0, br.ReadByte());    // date and time token
            // Each token is a type byte and 16 bytes left unchecked here, then its own fields. A
            // date token has one date-type byte; a variable token has an Int16 number and one
            // alignment byte.
            br.ReadBytes(16);
            Assert.Equal((byte)TokenDateTime.DateTimeType.dt12Hour, br.ReadByte());
            Assert.Equal((byte)TokenTypes.Variable, br.ReadByte());
            br.ReadBytes(16);
            Assert.Equal(3, br.ReadInt16());
            Assert.Equal((byte)StringAlignment.Far, br.ReadByte());
            // Reaching the end of the stream shows no bytes follow the last token.
            Assert.Equal(br.BaseStream.Length, br.BaseStream.Position);
        }
    }
}
