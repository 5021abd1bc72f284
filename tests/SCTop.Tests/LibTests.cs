/*
 * Checks three KS_LIB helpers: how cUnit.MakePin2Ref fills REF and RTYPE, how cNetList.AddNet
 * merges netlists whose keys carry file symbols, and how cTools.SetCurrentDir and cPrjPath.PrjPath
 * move the working directory.
 */
using System;
using System.IO;
using KS_LIB;
using Xunit;

namespace SCTop.Tests
{
    public class LibTests
    {
        /// <summary>
        /// Builds a unit of the given TYPE and lets MakePin2Ref fill REF and RTYPE from txt.
        /// </summary>
        private static cUnit Unit(string type, string txt)
        {
            cUnit u = new cUnit();
            u.SetValue("TYPE", type);
            u.MakePin2Ref(txt);
            return u;
        }

        [Fact]
        public void MakePin2RefTakesTheReferenceOfPinsAndRefsOnly()
        {
            // For U12.3 the reference stops at the dot: REF is U12 and RTYPE is U.
            cUnit pin = Unit("Pin", "U12.3");
            Assert.Equal("U12", pin.SeachValue("REF"));
            Assert.Equal("U", pin.SeachValue("RTYPE"));

            cUnit rf = Unit("Ref", "R7");
            Assert.Equal("R7", rf.SeachValue("REF"));
            Assert.Equal("R", rf.SeachValue("RTYPE"));

            // Text with no reference gives an empty REF and RTYPE Non.
            cUnit other = Unit("Pin", "GND");
            Assert.Equal("", other.SeachValue("REF"));
            Assert.Equal("Non", other.SeachValue("RTYPE"));
        }

        /// <summary>
        /// Each call builds the same one-unit, one-connection, one-path netlist; AddFileSymbol
        /// prefixes its keys and connection ends with sym and a colon, which is what keeps two
        /// copies apart.
        /// </summary>
        private static cNetList Net(string sym)
        {
            cNetList nl = new cNetList();
            cUnit u = new cUnit();
            u.SetValue("KEY", "U1");
            nl.UA.UA.Add(u);
            cCon c = new cCon { ConA = "U1", ConB = "R1" };
            c.SetValue("CON1", "U1");
            c.SetValue("CON2", "R1");
            nl.CA.CA.Add(c);
            nl.PA.Add(new cPath("U1"));
            nl.UA.AddFileSymbol(sym);
            nl.CA.AddFileSymbol(sym);
            return nl;
        }

        [Fact]
        public void NetListsFromTwoFilesMergeWithoutKeyClashes()
        {
            cNetList all = new cNetList();
            all.AddNet(Net("NET1"));
            all.AddNet(Net("NET2"));

            Assert.Equal(2, all.UA.UA.Count);
            Assert.Equal(2, all.PA.Count);
            // Units keep their add order, and the bare key U1 is gone, so SearchUAKey gives -1 for
            // it.
            Assert.Equal(1, cTools.SearchUAKey(all.UA.UA, "NET2:U1"));
            Assert.Equal(0, cTools.SearchUAKey(all.UA.UA, "NET1:U1"));
            Assert.Equal(-1, cTools.SearchUAKey(all.UA.UA, "U1"));
            cCon c = all.CA.CA[1];
            Assert.Equal("NET2:U1", c.ConA);
            Assert.Equal("NET2:R1", c.ConB);
            Assert.Equal("NET2:U1", c.SeachValue("CON1"));
            Assert.Equal("NET2:R1", c.SeachValue("CON2"));
        }

        [Fact]
        public void SetCurrentDirGoesToAnExistingFolder()
        {
            string cwd = Environment.CurrentDirectory;
            // The working directory is process-wide, so it is restored in finally; TrimEnd drops
            // the trailing '/' so the strings compare equal.
            string dir = Path.GetTempPath().TrimEnd('/');
            try
            {
                cTools.SetCurrentDir(dir);
                Assert.Equal(dir, Environment.CurrentDirectory);
                Environment.CurrentDirectory = cwd;
                // Opening a project path also makes its folder the working directory.
                new KS_DRC.cPrjPath().PrjPath(dir + "\\p.schkprj");
                Assert.Equal(dir, Environment.CurrentDirectory.TrimEnd('\\'));
            }
            finally { Environment.CurrentDirectory = cwd; }
        }
    }
}
