using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using CustomBase.Local;
using CustomBase.Self;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class ApplicationsTests
    {
        [Fact]
        public async Task RunReturnsTheProgramsOutput()
        {
            // These program paths need a Unix-like system.
            Assert.Equal("hello world\n", new Applications().Run("/bin/echo", "hello world", true, true));

            // cat reads standard input; the ten-second race fails the test instead of letting it
            // hang.
            var Reading = Task.Run(() => new Applications().Run("/bin/cat", "", true, true));
            Assert.Same(Reading, await Task.WhenAny(Reading, Task.Delay(10000)));
            Assert.Equal("", await Reading);
        }

        [Fact]
        public void StatusFollowsTheRunningProgramAndIsFalseBeforeAnyRun()
        {
            var App = new Applications();
            Assert.False(App.Status());

            App.Run("/bin/sleep", "30", true, false);
            Assert.True(App.Status());
            App.Stop();
            // Stop may take effect later, so poll up to 50 × 100 ms = 5 seconds.
            for (var i = 0; i < 50 && App.Status(); i++)
                Thread.Sleep(100);
            Assert.False(App.Status());
        }
    }

    public class RegeditTableTests
    {
        private const string KeyDirectory = @"Software\";
        private const string Key = "custombasetests";
        private const string KeyPath = KeyDirectory + Key;

        [Fact]
        public void KeyAndValuesRoundTrip()
        {
            RegeditTable.CreateKey(Registry.CurrentUser, KeyDirectory, Key);
            Assert.True(RegeditTable.SearchKey(Registry.CurrentUser, KeyDirectory, Key));

            RegeditTable.CreateOrEditValue(Registry.CurrentUser, KeyDirectory, Key, RegistryValueKind.Unknown, "Text", "hello");
            RegeditTable.CreateOrEditValue(Registry.CurrentUser, KeyDirectory, Key, RegistryValueKind.DWord, "Number", "7");
            // Writing Number twice checks that an edit replaces the value and keeps its DWord
            // kind.
            RegeditTable.CreateOrEditValue(Registry.CurrentUser, KeyDirectory, Key, RegistryValueKind.DWord, "Number", "8");
            Assert.True(RegeditTable.SearchValue(Registry.CurrentUser, KeyPath, "Text"));
            Assert.Equal("hello", RegeditTable.GetValue(Registry.CurrentUser, KeyPath, "Text"));
            Assert.Equal(RegistryValueKind.DWord, Registry.CurrentUser.OpenSubKey(KeyPath).GetValueKind("Number"));
            Assert.Equal("8", RegeditTable.GetValue(Registry.CurrentUser, KeyPath, "Number"));

            RegeditTable.DeleteValue(Registry.CurrentUser, KeyDirectory, Key, "Text");
            // Deleting a value already gone must not throw.
            RegeditTable.DeleteValue(Registry.CurrentUser, KeyDirectory, Key, "Text");
            Assert.False(RegeditTable.SearchValue(Registry.CurrentUser, KeyPath, "Text"));

            RegeditTable.DeleteKey(Registry.CurrentUser, KeyDirectory, Key);
            Assert.False(RegeditTable.SearchKey(Registry.CurrentUser, KeyDirectory, Key));
            new RegeditTableRefresh().Refresh();
        }

        [Fact]
        public void SearchKeyInMissingDirectoryIsFalse()
        {
            // A missing parent key reads as false rather than an error.
            Assert.False(RegeditTable.SearchKey(Registry.CurrentUser, @"Software\custombasetests-missing", Key));
        }
    }

    public class ResourceTests : IDisposable
    {
        /// <summary>
        /// The example program must sit beside the test assembly with Data/Hello.txt embedded.
        /// </summary>
        private static readonly string Example = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CustomBaseExample.exe");
        /// <summary>
        /// The trailing separator lets file names be appended with +.
        /// </summary>
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "resourcetest" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public ResourceTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        [Fact]
        public void NamesAndExtractFromAnotherAssembly()
        {
            // The manifest name joins namespace, folder and file name with dots.
            Assert.Contains("CustomBaseExample.Data.Hello.txt", Resource.Names(new[] { Example }));

            Assert.True(Resource.Extract(Example, "Data", "Hello.txt", Folder, "Hello.txt"));
            Assert.Equal("Hello from an embedded resource.\n", File.ReadAllText(Folder + "Hello.txt"));
        }

        [Fact]
        public void ExtractNeverOverwritesAndMissesMissingResources()
        {
            File.WriteAllText(Folder + "Hello.txt", "kept");

            Assert.False(Resource.Extract(Example, "Data", "Hello.txt", Folder, "Hello.txt"));
            Assert.False(Resource.Extract(Example, "Data", "Missing.txt", Folder, "Missing.txt"));
            Assert.Equal("kept", File.ReadAllText(Folder + "Hello.txt"));
            Assert.False(File.Exists(Folder + "Missing.txt"));
        }
    }
}
