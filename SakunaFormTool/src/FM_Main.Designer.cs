using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CustomBase;
using CustomBase.Controls;
using CustomBase.Forms;

namespace SakunaFormTool
{
    public class FM_Main : Main
    {
        private IContainer components;
        private TextBox_TB_ TB_Location;
        private Label_LL_ LL_Location;
        private TextBox_TB_ TB_Files;
        private CheckBox_CB_ CB_Ori;

        public FM_Main()
        {
            InitializeComponent();
        }

        private void TB_Files_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Link;
            else
            {
                e.Effect = DragDropEffects.None;
            } //如果拖入的是文件，允许继续拖拽
        }

        private void TB_Files_DragDrop(object sender, DragEventArgs e)
        {
            var FilePath = ((Array) e.Data.GetData(DataFormats.FileDrop)).GetValue(0).ToString();
            TB_Location.Text = FilePath;

            if (FilePath.Contains(".arc"))
            {
                if (GetInfo(FilePath))
                    Extract(FilePath);
            }
            else
                Pack(Path.GetFileName(FilePath), CB_Ori.Checked);
        }

        private void TB_Files_TextChanged(object sender, EventArgs e)
        {
            TB_Files.SelectionStart = TB_Files.Text.Length;
            TB_Files.ScrollToCaret();
            TB_Files.Refresh();
        }

        private bool GetInfo(string _File)
        {
            using var Rbr = new BinaryReader(File.OpenRead(_File));
            var Magic = Encoding.UTF8.GetString(Rbr.ReadBytes(4));

            TB_Files.TextAlign = HorizontalAlignment.Left;
            TB_Files.Text = "已载入：" + Path.GetFileName(_File);
            TB_Files.Text += Environment.NewLine + "分析中……" + Environment.NewLine;

            if (Magic != "TGP0")
            {
                TB_Files.Text += Environment.NewLine + "Arc不属于《天穗之咲稻姬》。";
                TB_Files.Refresh();
                return false;
            }

            File.Delete(Path.GetTempPath() + @"\Vsn_Sakuna" + Path.GetFileNameWithoutExtension(_File) + "_Flag.Cynotor");
            File.Delete(Path.GetTempPath() + @"\Vsn_Sakuna" + Path.GetFileNameWithoutExtension(_File) + "_Sort.Cynotor");

            TB_Files.Text += Environment.NewLine + "Arc版本：" + Rbr.ReadInt16();

            var Flag = Rbr.ReadInt16();

            if (Flag == 2)
                TB_Files.Text += Environment.NewLine + "Arc压缩：Lz4";
            else if (Flag == 0)
                TB_Files.Text += Environment.NewLine + "Arc压缩：无";

            TB_Files.Text += Environment.NewLine + "Arc数量：" + Rbr.ReadInt32();
            TB_Files.Text += Environment.NewLine + "Arc容量：" + Rbr.ReadInt32();
            Rbr.BaseStream.Seek(0x78, SeekOrigin.Begin);
            TB_Files.Text += Environment.NewLine + "Arc标识：" + Rbr.ReadByte() + Environment.NewLine;
            TB_Files.Refresh();
            return true;
        }

        private byte[] DeCompressLz4(byte[] _Data, int _Size)
        {
            return LZ4.LZ4Codec.Decode(_Data, 0, _Data.Length, _Size);
        }

        private void CheckEntryPath(string _Folder, string _Label)
        {
            var BasePath = Path.GetFullPath(_Folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var FullPath = Path.GetFullPath(Path.Combine(BasePath, _Label));

            if (!FullPath.StartsWith(BasePath, StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException("Arc条目路径无效：" + _Label);
        }

        private void Extract(string _ArcFile)
        {
            var Temp = Path.GetTempPath() + @"\Vsn_Sakuna.Cynotor";
            var ArcByte = File.ReadAllBytes(_ArcFile);

            using (var Rbr = new BinaryReader(File.OpenRead(_ArcFile)))
            {
                var ArcName = Path.GetFileNameWithoutExtension(_ArcFile);
                var LabelLength = 0x60;
                Rbr.ReadInt32();
                Rbr.ReadInt16();
                var Flag = Rbr.ReadInt16();

                var Length = Rbr.ReadInt32();
                var Size = Rbr.ReadInt32();
                var HeadSeek = Rbr.BaseStream.Position;
                var DataSeek = (LabelLength + 4 * 4) * Length + 4 * 4;
                var DataSize = ArcByte.Length - DataSeek;
                Rbr.BaseStream.Seek(DataSeek, SeekOrigin.Begin);
                var DataByte = Rbr.ReadBytes(DataSize);

                if (Flag == 2)
                {
                    TB_Files.Text += Environment.NewLine + "Arc需要解压。" + Environment.NewLine;

                    File.WriteAllBytes(Temp, DeCompressLz4(DataByte, Size));

                    using var TempFs = File.OpenRead(Temp);
                    var Trbr = new BinaryReader(TempFs);
                    Rbr.BaseStream.Seek(HeadSeek, SeekOrigin.Begin);

                    for (var i = 0; i < Length; i++)
                    {
                        var Label = Encoding.UTF8.GetString(Rbr.ReadBytes(LabelLength));
                        Label = Regex.Replace(Label, @"\0", "");

                        var SubDirectory = Path.GetDirectoryName(Label);

                        var Seek = Rbr.ReadInt32();
                        var EntrySize = Rbr.ReadInt32();
                        var EntryFlag = Rbr.ReadInt32();
                        Rbr.ReadInt32();
                        CreateFlag(EntryFlag, ArcName);
                        var NextHeadSeek = Rbr.BaseStream.Position;
                        Trbr.BaseStream.Seek(Seek, SeekOrigin.Begin);
                        var EntryByte = Trbr.ReadBytes(EntrySize);

                        CheckEntryPath(ArcName, Label);
                        Directory.CreateDirectory(Path.Combine(ArcName, SubDirectory));
                        CreateSort(Label, ArcName);

                        TB_Files.Text += Environment.NewLine + "正在解压：" + Label;
                        TB_Files.Refresh();
                        File.WriteAllBytes(Path.Combine(ArcName, Label), EntryByte);
                        Rbr.BaseStream.Seek(NextHeadSeek, SeekOrigin.Begin);
                    }

                    TempFs.Close();
                    File.Delete(Temp);

                    TB_Files.Text += Environment.NewLine + Environment.NewLine + "Arc解压完成。";
                    TB_Files.Refresh();
                }
                else if (Flag == 0)
                {
                    TB_Files.Text += Environment.NewLine + "Arc需要提取。" + Environment.NewLine;

                    File.WriteAllBytes(Temp, DataByte);

                    using var TempFs = File.OpenRead(Temp);
                    var Trbr = new BinaryReader(TempFs);
                    Rbr.BaseStream.Seek(HeadSeek, SeekOrigin.Begin);

                    for (var i = 0; i < Length; i++)
                    {
                        var Label = Encoding.UTF8.GetString(Rbr.ReadBytes(LabelLength));
                        Label = Regex.Replace(Label, @"\0", "");

                        var SubDirectory = Path.GetDirectoryName(Label);

                        var Seek = Rbr.ReadInt32();
                        var EntrySize = Rbr.ReadInt32();
                        var EntryFlag = Rbr.ReadInt32();
                        Rbr.ReadInt32();
                        CreateFlag(EntryFlag, ArcName);
                        var NextHeadSeek = Rbr.BaseStream.Position;
                        Trbr.BaseStream.Seek(Seek, SeekOrigin.Begin);
                        var EntryByte = Trbr.ReadBytes(EntrySize);

                        CheckEntryPath(ArcName, Label);
                        Directory.CreateDirectory(Path.Combine(ArcName, SubDirectory));
                        CreateSort(Label, ArcName);

                        TB_Files.Text += Environment.NewLine + "正在提取：" + Label;
                        TB_Files.Refresh();
                        File.WriteAllBytes(Path.Combine(ArcName, Label), EntryByte);
                        Rbr.BaseStream.Seek(NextHeadSeek, SeekOrigin.Begin);
                    }

                    TempFs.Close();
                    File.Delete(Temp);

                    TB_Files.Text += Environment.NewLine + Environment.NewLine + "Arc提取完成。";
                    TB_Files.Refresh();
                }
            }
        }

        private long GetDirectorySize(string _Folder)
        {
            var Tfile = Directory.GetFiles(_Folder, "*.*", SearchOption.AllDirectories);

            long TotalSize = 0;

            foreach (var FileName in Tfile)
            {
                TotalSize += new FileInfo(FileName).Length;
            }

            return TotalSize;
        }

        private byte[] ReadToEnd(Stream _Stream)
        {
            var originalPosition = 0L;

            if (_Stream.CanSeek)
            {
                originalPosition = _Stream.Position;
                _Stream.Position = 0;
            }

            try
            {
                var readBuffer = new byte[4096];

                var totalBytesRead = 0;
                int bytesRead;

                while ((bytesRead = _Stream.Read(readBuffer, totalBytesRead, readBuffer.Length - totalBytesRead)) > 0)
                {
                    totalBytesRead += bytesRead;

                    if (totalBytesRead != readBuffer.Length) continue;

                    var nextByte = _Stream.ReadByte();

                    if (nextByte == -1) continue;

                    var temp = new byte[readBuffer.Length * 2];

                    Buffer.BlockCopy(readBuffer, 0, temp, 0, readBuffer.Length);
                    Buffer.SetByte(temp, totalBytesRead, (byte) nextByte);

                    readBuffer = temp;
                    totalBytesRead++;
                }

                var buffer = readBuffer;

                if (readBuffer.Length != totalBytesRead)
                {
                    buffer = new byte[totalBytesRead];
                    Buffer.BlockCopy(readBuffer, 0, buffer, 0, totalBytesRead);
                }

                return buffer;
            }
            finally
            {
                if (_Stream.CanSeek) _Stream.Position = originalPosition;
            }
        }

        private uint GetSize(string _File)
        {
            return Convert.ToUInt32(new FileInfo(_File).Length);
        }

        private byte[] CompressLz4(byte[] _Data)
        {
            return LZ4.LZ4Codec.EncodeHC(_Data, 0, _Data.Length);
        }

        private void Pack(string _Folder, bool _Compress)
        {
            TB_Files.TextAlign = HorizontalAlignment.Left;
            TB_Files.Text = "已载入：" + _Folder;
            TB_Files.Text += Environment.NewLine + "分析中……" + Environment.NewLine;

            var PrefixLength = _Folder.Length + 1;
            uint Seek = 0;

            var FileArray = File.ReadAllLines(Path.GetTempPath() + @"\Vsn_Sakuna" + _Folder + "_Sort.Cynotor");

            var Magic = Encoding.UTF8.GetBytes("TGP0");

            const short Edition = 3;
            const short Compress = 2;

            var Length = FileArray.Length;

            var Size = (int) GetDirectorySize(_Folder);

            var Tlist = new List<Stream>();

            TB_Files.Text += Environment.NewLine + "打包版本：" + Edition;
            if (_Compress)
                TB_Files.Text += Environment.NewLine + "打包压缩：Lz4";
            else
                TB_Files.Text += Environment.NewLine + "打包压缩：无";

            TB_Files.Text += Environment.NewLine + "打包数量：" + Length + Environment.NewLine;

            byte[] Source;

            try
            {
                foreach (var FileName in FileArray)
                {
                    Tlist.Add(new FileStream(FileName, FileMode.Open));
                }

                Source = ReadToEnd(new CombinationStream(Tlist));
            }
            finally
            {
                Tlist.ForEach(fl => fl.Close());
            }

            Tlist.Clear();

            using (var Wtr = new BinaryWriter(new FileStream(_Folder + ".arc", FileMode.Create)))
            {
                Wtr.Write(Magic);
                Wtr.Write(Edition);

                if (_Compress)
                    Wtr.Write(Compress);
                else
                    Wtr.Write((short) 0);

                Wtr.Write(Length);
                Wtr.Write(Size);

                for (var i = 0; i < Length; i++)
                {
                    var FileLabel = FileArray[i].Remove(0, PrefixLength);
                    var FileLabelByte = Encoding.UTF8.GetBytes(FileLabel);
                    var TempLabel = new byte[0x60];
                    Array.Copy(FileLabelByte, 0, TempLabel, 0, FileLabelByte.Length);
                    Wtr.Write(TempLabel);
                    var SizeN = GetSize(FileArray[i]);
                    Wtr.Write(Seek);
                    Wtr.Write(SizeN);
                    var Flag = File.ReadAllLines(Path.GetTempPath() + @"\Vsn_Sakuna" + _Folder + "_Flag.Cynotor");
                    Wtr.Write(int.Parse(Flag[i]));
                    Wtr.Write(0);
                    Seek += SizeN;

                    TB_Files.Text += Environment.NewLine + "正在读取：" + FileLabel;
                    TB_Files.Refresh();
                }

                if (_Compress)
                {
                    TB_Files.Text += Environment.NewLine + Environment.NewLine + "压缩中……";
                    Wtr.Write(CompressLz4(Source));
                }
                else
                {
                    TB_Files.Text += Environment.NewLine + Environment.NewLine + "打包中……";
                    Wtr.Write(Source);
                }

                TB_Files.Text += Environment.NewLine + "Arc打包压缩完成。";
                TB_Files.Refresh();
            }
        }

        private void CreateFlag(int _Flag, string _FileName)
        {
            var sw = File.AppendText(Path.GetTempPath() + @"\Vsn_Sakuna" + _FileName + "_Flag.Cynotor");
            sw.WriteLine(_Flag);
            sw.Flush();
            sw.Close();
        }

        private void CreateSort(string _SortString, string _FileName)
        {
            var sw = File.AppendText(Path.GetTempPath() + @"\Vsn_Sakuna" + _FileName + "_Sort.Cynotor");
            sw.WriteLine(Path.Combine(_FileName, _SortString));
            sw.Flush();
            sw.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FM_Main));
            this.TB_Location = new TextBox_TB_();
            this.LL_Location = new Label_LL_();
            this.TB_Files = new TextBox_TB_();
            this.CB_Ori = new CheckBox_CB_();
            this.SuspendLayout();
            //
            // TB_Location
            //
            this.TB_Location.BackColor = System.Drawing.Color.WhiteSmoke;
            this.TB_Location.BorderStyle = BorderStyle.FixedSingle;
            this.TB_Location.Cursor = System.Windows.Forms.Cursors.Default;
            this.TB_Location.Location = new System.Drawing.Point(156, 12);
            this.TB_Location.MaxLength = 10000;
            this.TB_Location.Name = "TB_Location";
            this.TB_Location.ReadOnly = true;
            this.TB_Location.Size = new System.Drawing.Size(530, 21);
            this.TB_Location.TabIndex = 0;
            this.TB_Location.TextAlign = HorizontalAlignment.Center;
            //
            // LL_Location
            //
            this.LL_Location.AutoSize = true;
            this.LL_Location.BackColor = System.Drawing.Color.Transparent;
            this.LL_Location.Location = new System.Drawing.Point(13, 17);
            this.LL_Location.Name = "LL_Location";
            this.LL_Location.Size = new System.Drawing.Size(137, 12);
            this.LL_Location.TabIndex = 0;
            this.LL_Location.Text = "正处理的文件或文件夹：";
            //
            // TB_Files
            //
            this.TB_Files.AllowDrop = true;
            this.TB_Files.BackColor = System.Drawing.Color.WhiteSmoke;
            this.TB_Files.BorderStyle = BorderStyle.FixedSingle;
            this.TB_Files.Cursor = System.Windows.Forms.Cursors.Default;
            this.TB_Files.Location = new System.Drawing.Point(15, 39);
            this.TB_Files.MaxLength = 10000;
            this.TB_Files.Multiline = true;
            this.TB_Files.Name = "TB_Files";
            this.TB_Files.ReadOnly = true;
            this.TB_Files.ScrollBars = ScrollBars.Both;
            this.TB_Files.Size = new System.Drawing.Size(773, 399);
            this.TB_Files.TabIndex = 0;
            this.TB_Files.Text = resources.GetString("TB_Files.Text");
            this.TB_Files.TextAlign = HorizontalAlignment.Center;
            this.TB_Files.TextChanged += this.TB_Files_TextChanged;
            this.TB_Files.DragDrop += TB_Files_DragDrop;
            this.TB_Files.DragEnter += TB_Files_DragEnter;
            //
            // CB_Ori
            //
            this.CB_Ori.AutoSize = true;
            this.CB_Ori.BackColor = System.Drawing.Color.Transparent;
            this.CB_Ori.Checked = true;
            this.CB_Ori.CheckState = CheckState.Checked;
            this.CB_Ori.Location = new System.Drawing.Point(692, 14);
            this.CB_Ori.Name = "CB_Ori";
            this.CB_Ori.Size = new System.Drawing.Size(96, 16);
            this.CB_Ori.TabIndex = 0;
            this.CB_Ori.Text = "保持官方压缩";
            this.CB_Ori.UseVisualStyleBackColor = false;
            //
            // FM_Main
            //
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.CB_Ori);
            this.Controls.Add(this.TB_Files);
            this.Controls.Add(this.LL_Location);
            this.Controls.Add(this.TB_Location);
            this.Icon = ((Icon) (resources.GetObject("$this.Icon")));
            this.Name = "FM_Main";
            this.Text = "《天穗之咲稻姬》Arc解包打包工具 ---Dalrerel编译制作";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
