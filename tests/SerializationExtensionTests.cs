/*
 * Round-trips one object and a list through XML files in the temp folder. It also checks that a
 * failed save leaves no handle open, that a missing file reads back as null, and how
 * BasedOnDocument builds a path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TALMEFEN.CsharpHelper.Extensions;
using Xunit;

namespace TALMEFEN.CsharpHelper.Tests
{
    public class SerializationExtensionTests
    {
        public class Item
        {
            public string Name { get; set; }
            public int Count { get; set; }
        }

        /// <summary>
        /// Each call makes a new GUID name so no two tests share a file; the file itself is not
        /// created here.
        /// </summary>
        private static string TempFile()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
        }

        [Fact]
        public void ObjectAndListComeBackFromFile()
        {
            string one = TempFile(), many = TempFile();
            try
            {
                new Item { Name = "a", Count = 1 }.XmlSerialize(one);
                // A typed null receiver is enough here: the result comes from the file, and the
                // receiver only fixes the type.
                Item read = ((Item)null).XmlDeserialize(one);
                Assert.Equal(("a", 1), (read.Name, read.Count));

                new List<Item> { new Item { Name = "b", Count = 2 }, new Item { Name = "c", Count = 3 } }.XmlSerialize(many);
                List<Item> list = new List<Item>().XmlDeserialize(many);
                Assert.Equal(new[] { ("b", 2), ("c", 3) }, list.ConvertAll(i => (i.Name, i.Count)));
            }
            finally
            {
                File.Delete(one);
                File.Delete(many);
            }
        }

        public class Broken
        {
            /// <summary>
            /// The getter throws, so serialization fails partway through writing the file.
            /// </summary>
            public string Name { get { throw new InvalidOperationException("broken"); } set { } }
        }

        [Fact]
        public void FailedSaveLeavesFileUnlocked()
        {
            string one = TempFile(), many = TempFile();
            try
            {
                Assert.ThrowsAny<InvalidOperationException>(() => new Broken().XmlSerialize(one));
                Assert.ThrowsAny<InvalidOperationException>(() => new List<Broken> { new Broken() }.XmlSerialize(many));
                // FileShare.None fails while any other handle is open, so these opens show that
                // the failed saves created the file and then released it.
                File.Open(one, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
                File.Open(many, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            }
            finally
            {
                File.Delete(one);
                File.Delete(many);
            }
        }

        [Fact]
        public void MissingFileGivesNull()
        {
            Assert.Null(((Item)null).XmlDeserialize(TempFile()));
            Assert.Null(new List<Item>().XmlDeserialize(TempFile()));
        }

        [Fact]
        public void BasedOnDocumentAppendsToPersonalFolder()
        {
            string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The argument keeps its leading backslash and is appended to the personal folder as
            // it is, without Path.Combine.
            Assert.Equal(personal + "\\app\\cfg.xml", "\\app\\cfg.xml".BasedOnDocument());
        }
    }
}
