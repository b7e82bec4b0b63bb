using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SakunaFormTool;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Drives FM_Main as the program creates it, in a fresh temporary current directory.</summary>
    public class ArcToolTests : IDisposable
    {
        /// <summary>
        /// Flags and sizes differ per entry and the first entry is not alphabetically first, so
        /// packing must keep table order and flags.
        /// </summary>
        private static readonly (string Name, int Flag, byte[] Data)[] Entries =
        {
            ("b.txt", 7, Encoding.UTF8.GetBytes("second file, listed first")),
            ("sub/a.bin", 0, Enumerable.Range(0, 3000).Select(i => (byte) (i % 13)).ToArray()),
            ("sub/deeper/c.dat", 1, Encoding.UTF8.GetBytes("third"))
        };

        private readonly string OldDirectory = Environment.CurrentDirectory;
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "arctest" + Guid.NewGuid().ToString("N"));
        private readonly FM_Main Form = new FM_Main();

        public ArcToolTests()
        {
            Directory.CreateDirectory(Folder);
            // The current directory is process-wide, so tests run one at a time and Dispose
            // restores it.
            Environment.CurrentDirectory = Folder;
        }

        public void Dispose()
        {
            Form.Dispose();
            Environment.CurrentDirectory = OldDirectory;
            Directory.Delete(Folder, true);
        }

        private TextBox Box => (TextBox) Form.Controls["TB_Files"];

        /// <summary>
        /// Layout: a 16-byte header ("TGP0", version 3, compression 0, entry count, total data
        /// size), one 0x70-byte entry per file (0x60-byte name, offset, size, flag, zero), then the
        /// data in table order. For Entries the data starts at 16 + 3 × 0x70 = 352.
        /// </summary>
        private static byte[] MakeArc((string Name, int Flag, byte[] Data)[] _Entries)
        {
            var Stream = new MemoryStream();
            using (var Wtr = new BinaryWriter(Stream))
            {
                Wtr.Write(Encoding.ASCII.GetBytes("TGP0"));
                Wtr.Write((short) 3);
                Wtr.Write((short) 0);
                Wtr.Write(_Entries.Length);
                Wtr.Write(_Entries.Sum(e => e.Data.Length));
                // Offsets count from the start of the data area: 0, 25, 3025 for Entries.
                var Seek = 0;
                foreach (var Entry in _Entries)
                {
                    var Name = new byte[0x60];
                    Encoding.UTF8.GetBytes(Entry.Name).CopyTo(Name, 0);
                    Wtr.Write(Name);
                    Wtr.Write(Seek);
                    Wtr.Write(Entry.Data.Length);
                    Wtr.Write(Entry.Flag);
                    Wtr.Write(0);
                    Seek += Entry.Data.Length;
                }
                foreach (var Entry in _Entries)
                    Wtr.Write(Entry.Data);
            }
            return Stream.ToArray();
        }

        private static DragEventArgs DragArgs(string _Format, object _Data) => new DragEventArgs(new DataObject(_Format, _Data), 0, 0, 0, DragDropEffects.All, DragDropEffects.Move);

        private void Raise(string _Event, DragEventArgs _Args)
        {
            try
            {
                // OnDragDrop and OnDragEnter are protected, so reflection raises them as a real
                // drop would.
                typeof(Control).GetMethod("On" + _Event, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Box, new object[] { _Args });
            }
            catch (TargetInvocationException e)
            {
                // Rethrow the handler's exception so Assert.Throws sees its own type, not the
                // reflection wrapper.
                throw e.InnerException;
            }
        }

        /// <summary>
        /// FileDrop carries full paths, so the name is resolved against the temporary directory
        /// first.
        /// </summary>
        private void Drop(string _Path) => Raise("DragDrop", DragArgs(DataFormats.FileDrop, new[] { Path.GetFullPath(_Path) }));

        private static void AssertExtracted(string _Folder)
        {
            foreach (var Entry in Entries)
                Assert.Equal(Entry.Data, File.ReadAllBytes(Path.Combine(_Folder, Entry.Name)));
            // Counting every file also shows nothing extra was extracted.
            Assert.Equal(Entries.Length, Directory.GetFiles(_Folder, "*", SearchOption.AllDirectories).Length);
        }

        /// <summary>
        /// The archive must be the only entry left: no folder or file was created beside it.
        /// </summary>
        private static void AssertNothingWrittenBeside(string _Arc) => Assert.Equal(new[] { Path.GetFullPath(_Arc) }, Directory.GetFileSystemEntries(Environment.CurrentDirectory));

        [Fact]
        public void ExtractsPlainArcIntoFolderNamedAfterIt()
        {
            File.WriteAllBytes("plain.arc", MakeArc(Entries));

            Drop("plain.arc");

            AssertExtracted("plain");
            foreach (var Line in new[] { "Arc版本：3", "Arc压缩：无", "Arc数量：3", "Arc容量：" + Entries.Sum(e => e.Data.Length), "Arc标识：7", "正在提取：sub/deeper/c.dat", "Arc提取完成。" })
                Assert.Contains(Line, Box.Text);
        }

        [Theory]
        [InlineData(true, 2)]
        [InlineData(false, 0)]
        public void PacksExtractedFolderThatExtractsAgain(bool _Compress, short _Flag)
        {
            File.WriteAllBytes("pack.arc", MakeArc(Entries));
            Drop("pack.arc");
            ((CheckBox) Form.Controls["CB_Ori"]).Checked = _Compress;

            Drop("pack");

            var Packed = File.ReadAllBytes("pack.arc");
            // Offset 6 is the compression short in the header.
            Assert.Equal(_Flag, BitConverter.ToInt16(Packed, 6));
            for (var i = 0; i < Entries.Length; i++)
            {
                // Entries follow the 16-byte header, 0x70 bytes each; the flag sits at 0x68, after
                // name, offset and size.
                var Head = 16 + i * 0x70;
                Assert.Equal(Entries[i].Name, Encoding.UTF8.GetString(Packed, Head, 0x60).TrimEnd('\0'));
                Assert.Equal(Entries[i].Flag, BitConverter.ToInt32(Packed, Head + 0x68));
            }

            Drop("pack.arc");
            AssertExtracted("pack");
            Assert.Contains(_Compress ? "Arc解压完成。" : "Arc提取完成。", Box.Text);
        }

        [Fact]
        public void PackingWithAFileMissingFailsThenWorksOnceItIsBack()
        {
            File.WriteAllBytes("pack.arc", MakeArc(Entries));
            Drop("pack.arc");
            // With one file gone packing must throw, and once it is back a later pack must
            // succeed.
            File.Move("pack/sub/deeper/c.dat", "c.dat");

            Assert.Throws<FileNotFoundException>(() => Drop("pack"));

            File.Move("c.dat", "pack/sub/deeper/c.dat");
            Drop("pack");
            Drop("pack.arc");
            AssertExtracted("pack");
        }

        [Fact]
        public void ArcWithoutTgp0HeaderOnlyGetsTheMessage()
        {
            File.WriteAllText("text.arc", "just a line of text\n");

            Drop("text.arc");

            Assert.Contains("Arc不属于", Box.Text);
            AssertNothingWrittenBeside("text.arc");
        }

        [Fact]
        public void EntryLeadingOutOfTheFolderIsRefused()
        {
            File.WriteAllBytes("evil.arc", MakeArc(new[] { ("../outside.txt", 0, new byte[] { 1, 2, 3 }) }));

            // A name holding .. must stop extraction before anything is written; the later plain
            // extraction shows the form still works.
            Assert.Throws<InvalidDataException>(() => Drop("evil.arc"));

            AssertNothingWrittenBeside("evil.arc");

            File.WriteAllBytes("plain.arc", MakeArc(Entries));
            Drop("plain.arc");
            AssertExtracted("plain");
        }

        [Fact]
        public void DragEnterAcceptsOnlyFiles()
        {
            var Files = DragArgs(DataFormats.FileDrop, new[] { "a.arc" });
            var Text = DragArgs(DataFormats.Text, "a.arc");

            Raise("DragEnter", Files);
            Raise("DragEnter", Text);

            Assert.Equal(DragDropEffects.Link, Files.Effect);
            Assert.Equal(DragDropEffects.None, Text.Effect);
        }
    }
}
