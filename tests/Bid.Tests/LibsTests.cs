/*
 * Checks the Bid.Utils.Libs helpers: packing and unpacking bill files in two families, packing
 * strings and files, setting up report preview and print, parsing expressions, and encrypting and
 * decrypting values. Each test instance gets its own temporary folder, created in the constructor
 * and deleted with its contents in Dispose, and Bill writes a bill XML file there. The unpack
 * calls take the output path by ref and report, through an out parameter, the tag read from the
 * packed file.
 */
using System;
using System.IO;
using Bid.Utils;
using Xunit;

namespace Bid.Tests
{
    public class LibsTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so the GUID in the folder name keeps tests
        /// from sharing files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "libs-" + Guid.NewGuid().ToString("N"));

        public LibsTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        string Bill(string text = "<Bill><Item code=\"010101\">土方 12.5</Item></Bill>")
        {
            string path = Path.Combine(dir, "bill.xml");
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// The theory runs once per tag. Each family must round trip the file and report the tag it
        /// was packed with.
        /// </summary>
        [Theory]
        [InlineData(Libs.cst_FileVersion1)]
        [InlineData(Libs.cst_FileVersion2)]
        public void BillFilePacksAndUnpacksWithItsTagInBothFamilies(int tag)
        {
            string src = Bill(), packed = Path.Combine(dir, "bill.zb"), packedA = Path.Combine(dir, "bill.za");
            Assert.True(Libs.do_ZipBill(src, packed, tag));
            Assert.True(Libs.do_ZipBillA(src, packedA, tag));
            Assert.NotEqual(File.ReadAllBytes(src), File.ReadAllBytes(packed));

            string dst = Path.Combine(dir, "out.xml"), dstA = Path.Combine(dir, "outA.xml");
            int got, gotA;
            Assert.True(Libs.do_UnzipBill(packed, ref dst, out got));
            Assert.True(Libs.do_UnzipBillA(packedA, ref dstA, out gotA));
            Assert.Equal(tag, got);
            Assert.Equal(tag, gotA);
            Assert.Equal(File.ReadAllText(src), File.ReadAllText(dst));
            Assert.Equal(File.ReadAllText(src), File.ReadAllText(dstA));
        }

        [Fact]
        public void UnpackNamesTheOutputWhenGivenNoneAndRefusesWhatIsNoBillFile()
        {
            string src = Bill(), packed = Path.Combine(dir, "bill.zb");
            // Packed with no tag, the file is read by the A unpacker as cst_FileVersion2. Given an
            // empty dst, the unpacker picks an output path and returns it through dst.
            Assert.True(Libs.do_ZipBill(src, packed));
            string dst = "";
            int tag;
            Assert.True(Libs.do_UnzipBillA(packed, ref dst, out tag));
            Assert.Equal(Libs.cst_FileVersion2, tag);
            Assert.Equal(File.ReadAllText(src), File.ReadAllText(dst));

            dst = Path.Combine(dir, "none.xml");
            // A plain XML file is refused by both unpackers, and the tag is set to 0.
            Assert.False(Libs.do_UnzipBill(src, ref dst, out tag));
            Assert.Equal(0, tag);
            Assert.False(Libs.do_UnzipBillA(src, ref dst, out tag));
            Assert.Equal(0, tag);
        }

        [Fact]
        public void StringsAndFilesPackAndUnpack()
        {
            // The 300 repeated characters make the text compress, so the packed form is shorter.
            string text = "清单 <Bill>" + new string('x', 300);
            string packed = Libs.do_ZipStr(text);
            Assert.NotEqual(text, packed);
            Assert.True(packed.Length < text.Length);
            Assert.Equal(text, Libs.do_UnZipStr(packed));
            // A failed unpack hands the input back.
            Assert.Equal("not packed", Libs.do_UnZipStr("not packed"));

            string src = Bill(text), zipped = Path.Combine(dir, "s.z"), back = Path.Combine(dir, "s.txt");
            Assert.True(Libs.do_ZipStrA(src, zipped));
            Assert.True(Libs.do_UnZipStrA(zipped, back));
            Assert.Equal(text, File.ReadAllText(back));
            // Unpacking a file that was never packed returns false.
            Assert.False(Libs.do_UnZipStrA(src, back));
        }

        [Fact]
        public void PreviewAndPrintWriteTheDataFileIntoTheIniAndFindTheReport()
        {
            // The layout is an App folder whose Bin holds Reports/Manage.xml and Reports/Config,
            // with the template in App/Reports.
            string app = Path.Combine(dir, "App"), bin = Path.Combine(app, "Bin");
            Directory.CreateDirectory(Path.Combine(bin, "Reports", "Config"));
            Directory.CreateDirectory(Path.Combine(app, "Reports"));
            File.WriteAllText(Path.Combine(bin, "Reports", "Manage.xml"), "<r/>");
            File.WriteAllText(Path.Combine(app, "Reports", "bill.fr3"), "<r/>");
            string data = Path.Combine(dir, "data.xml");
            File.WriteAllText(data, "<d/>");

            // Without a template, Preview writes DataFile under a ReportParam section with LF line
            // endings and deletes the data file.
            Assert.True(Libs.Preview(IntPtr.Zero, bin, data));
            Assert.False(File.Exists(data));
            Assert.Contains("[ReportParam]\nDataFile=" + data + "\n", File.ReadAllText(Path.Combine(bin, "Reports", "Config", "report-manage.ini")));

            // The template comes from the Reports folder of the parent, and the data file stays.
            File.WriteAllText(data, "<d/>");
            Assert.True(Libs.Preview(IntPtr.Zero, bin, data, "bill.fr3"));
            // A missing template returns false, and the data file is still kept.
            Assert.False(Libs.Preview(IntPtr.Zero, bin, data, "missing.fr3"));
            Assert.True(File.Exists(data));
            Assert.True(Libs.Print(IntPtr.Zero, bin, data, "bill.fr3"));
            // Print writes its own dsprint.ini with the same DataFile entry.
            Assert.Contains("DataFile=" + data, File.ReadAllText(Path.Combine(bin, "Reports", "Config", "dsprint.ini")));
        }

        [Fact]
        public void ExpressionsEvaluateAndValuesEncryptAndDecrypt()
        {
            // The minus before 1/2 is unary: 2*(3+4) = 14, and 14 - (-0.5) = 14.5.
            Assert.Equal(14.5, Libs.ParseStr("2*(3+4) - -1/2"));
            Assert.Equal(-6, Libs.ParseStr("-(1+2)*2"));

            string enc = Libs.sat_EC("msk", "key", "13800 元");
            Assert.NotEqual("13800 元", enc);
            Assert.Equal("13800 元", Libs.sat_DC("msk", "key", enc));
            // Changing the second argument changes the ciphertext.
            Assert.NotEqual(enc, Libs.sat_EC("msk", "other", "13800 元"));
            // A wrong key decrypts to bytes that are no text; the stand-in hands back a string all the same.
            Assert.NotEqual("投标人:张三 1234", Libs.sat_DC("MSK1", "key-8", Libs.sat_EC("MSK1", "key-9", "投标人:张三 1234")));
        }
    }
}
