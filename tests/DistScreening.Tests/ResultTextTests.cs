/*
 * Checks that pupil and class result texts change wording with their scores, and that the
 * resources carry an RTF instruction text. Each theory sets one score on a fresh PupilRowVM or
 * ResultsVM and checks that a phrase is contained in the matching text property.
 */
using System.Resources;
using Xunit;

namespace DistScreening.Tests
{
    public class ResultTextTests
    {
        /// <summary>
        /// Matching a substring ties each case to its score band without fixing the whole sentence.
        /// </summary>
        [Theory]
        [InlineData(0f, "Není významně")]
        [InlineData(-1f, "do jisté míry")]
        [InlineData(-1.5f, "výrazně ohrožen")]
        public void PupilResultTextFollowsSkoreBand(float skore, string words)
        {
            // No other call follows, so ResultText must already reflect Skore when read.
            var pupil = new PupilRowVM { Skore = skore };

            Assert.Contains(words, pupil.ResultText);
        }

        [Theory]
        [InlineData(3f, "Gratulujeme")]
        [InlineData(0f, "relativně dobře")]
        [InlineData(-3f, "spíše podprůměrná")]
        [InlineData(-3.5f, "výrazně podprůměrně")]
        public void ClassTextFollowsHodnoceniSkoly(float score, string words)
        {
            Assert.Contains(words, new ResultsVM { HodnoceniSkoly = score }.HodnoceniSkolyText);
        }

        /// <summary>
        /// The expected phrases differ between -0.5 and -0.6, so a band boundary lies between those
        /// two scores.
        /// </summary>
        [Theory]
        [InlineData(0.5f, "nadprůměrně připravena")]
        [InlineData(-0.5f, "připravena průměrně")]
        [InlineData(-0.6f, "není dle výsledků modelu dobře připravena")]
        public void ActiveLearningTextFollowsHodnoceniAktivniUceni(float score, string words)
        {
            Assert.Contains(words, new ResultsVM { HodnoceniAktivniUceni = score }.HodnoceniAktivniUceniText);
        }

        [Theory]
        [InlineData(1f, "preferovat synchronní výuku")]
        [InlineData(-1f, "nemělo mít zasadní vliv")]
        [InlineData(-1.5f, "preferovat pro dosažení větší efektivity asynchronní")]
        public void SyncAsyncTextFollowsHodnoceniSyncAsync(float score, string words)
        {
            Assert.Contains(words, new ResultsVM { HodnoceniSyncAsync = score }.HodnoceniSyncAsyncText);
        }

        [Fact]
        public void InstructionsPanelHasTopRtf()
        {
            // The base name plus PupilRowVM's assembly locates the embedded resource table; a
            // missing TopRTF key yields null and fails the check.
            var resources = new ResourceManager("DistScreening.Properties.Resources", typeof(PupilRowVM).Assembly);

            Assert.StartsWith(@"{\rtf1", resources.GetString("TopRTF"));
        }
    }
}
