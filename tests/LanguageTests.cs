using System.Globalization;
using PokemonPartyCapture.Properties;
using Xunit;

namespace PokemonPartyCapture.Tests
{
    /// <summary>
    /// Language: MainWindow sets Resources.Culture from the Language setting.
    /// </summary>
    [Collection("Settings")]
    public class LanguageTests
    {
        [Fact]
        public void AnEmptyLanguageGivesTheJapaneseStringsAndEnUsTheEnglishOnes()
        {
            var culture = Resources.Culture;
            try
            {
                // The invariant culture falls back to the neutral resources, which here are the
                // Japanese strings.
                Resources.Culture = CultureInfo.GetCultureInfo("");
                Assert.Equal("相手のパーティ", Resources.StringEnemyParty);
                Assert.Equal("自分のパーティ", Resources.StringMyParty);

                Resources.Culture = CultureInfo.GetCultureInfo("en-US");
                Assert.Equal("EnemyParty", Resources.StringEnemyParty);
                Assert.Equal("MyParty", Resources.StringMyParty);
            }
            finally
            {
                // Resources.Culture is static, so it is put back for the tests that run after this
                // one.
                Resources.Culture = culture;
            }
        }
    }
}
