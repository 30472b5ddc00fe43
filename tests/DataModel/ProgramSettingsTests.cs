/*
 * Checks that settings written with BinaryFormatter into xml/pro.pop under a temporary folder are
 * read back by publicProperties once streamHelper.OverwritePath points at that folder. The test
 * changes shared static state (the overwrite path and the singleton's PropertiesClass) and
 * restores both in finally, so other tests see defaults again.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using K3Daten;
using KursOrganizer;
using MITETOR.classes;
using Xunit;

namespace K3.Tests.DataModel
{
    public class ProgramSettingsTests
    {
        [Fact]
        public void SettingsStoredInProPopAreLoaded()
        {
            // A new GUID folder per run keeps this run from reading a pro.pop left by another.
            string folder = Path.Combine(Path.GetTempPath(), "k3settings-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "xml"));
            string previousPath = streamHelper.OverwritePath;
            try
            {
                var stored = new CProperties
                {
                    NameDesKunden = "Bildungswerk Test",
                    BWLErlaubeMehrereFirmenKonten = CProperties.mehrereKonten.ja,
                    SEPAVorlaufzeitTypFIRST = 5
                };
                using (Stream stream = File.Create(Path.Combine(folder, "xml", "pro.pop")))
                    new BinaryFormatter().Serialize(stream, stored);

                // Set only after the file is written, so load finds the prepared pro.pop.
                streamHelper.OverwritePath = folder;
                publicProperties.Instance().load();

                CProperties loaded = publicProperties.Instance().PropertiesClass;
                Assert.True(publicProperties.InstanceLoaded);
                Assert.Equal("Bildungswerk Test", loaded.NameDesKunden);
                Assert.Equal(5, loaded.SEPAVorlaufzeitTypFIRST);
                // Older callers ask for the same setting value as "aktiv".
                Assert.Equal(CProperties.mehrereKonten.aktiv, loaded.BWLErlaubeMehrereFirmenKonten);
            }
            finally
            {
                streamHelper.OverwritePath = previousPath;
                // Replaces the loaded settings with defaults so the singleton does not carry this
                // test's values into other tests.
                publicProperties.Instance().PropertiesClass = new CProperties();
                Directory.Delete(folder, true);
            }
        }
    }
}
