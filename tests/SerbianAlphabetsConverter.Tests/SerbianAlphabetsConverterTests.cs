/*
 * Tests both conversion directions with xUnit, using two constant alphabets that must map onto
 * each other in both directions, then edge cases around Latin digraphs and characters outside both
 * alphabets.
 */
using Xunit;

namespace SerbianAlphabetsConverter.Tests
{
    public class SerbianAlphabetsConverterTests
    {
        const string Cyrilic = "АБВГДЂЕЖЗИЈКЛЉМНЊОПРСТЋУФХЦЧЏШ абвгдђежзијклљмнњопрстћуфхцчџш";
        /// <summary>
        /// Љ, Њ and Џ become two Latin letters each, so this string is longer while the other
        /// letters map one to one.
        /// </summary>
        const string Latin = "ABVGDĐEŽZIJKLLJMNNJOPRSTĆUFHCČDŽŠ abvgdđežzijklljmnnjoprstćufhcčdžš";

        [Fact]
        public void CyrilicToLatinConvertsTheWholeAlphabet()
        {
            Assert.Equal(Latin, SerbianAlphabetsConverter.CyrilicToLatin(Cyrilic));
            // The same Љ gives Lj before a lowercase letter but LJ in an all-capital word, so
            // casing depends on the following letters.
            Assert.Equal("Ljubav Njegoš Džep LJUBAV", SerbianAlphabetsConverter.CyrilicToLatin("Љубав Његош Џеп ЉУБАВ"));
        }

        [Fact]
        public void LatinToCyrilicConvertsTheWholeAlphabet()
        {
            Assert.Equal(Cyrilic, SerbianAlphabetsConverter.LatinToCyrilic(Latin));
        }

        [Theory]
        [InlineData("LJ Lj lj lJ", "Љ Љ љ лЈ")]
        [InlineData("NJ Nj nj nJ", "Њ Њ њ нЈ")]
        [InlineData("DŽ Dž dž dŽ", "Џ Џ џ дЖ")]
        public void LatinToCyrilicJoinsDigraphsOnlyWhenTheSecondLetterMayFollow(string latin, string cyrilic)
        {
            Assert.Equal(cyrilic, SerbianAlphabetsConverter.LatinToCyrilic(latin));
        }

        [Theory]
        [InlineData("L", "Л")]
        [InlineData("l", "л")]
        [InlineData("N", "Н")]
        [InlineData("n", "н")]
        [InlineData("D", "Д")]
        [InlineData("d", "д")]
        public void LatinToCyrilicConvertsTheFirstLetterOfADigraphAtTheEndOfTheText(string latin, string cyrilic)
        {
            // The sa prefix means a possible digraph start is tested as the last character, with
            // nothing after it.
            Assert.Equal("са" + cyrilic, SerbianAlphabetsConverter.LatinToCyrilic("sa" + latin));
        }

        [Fact]
        public void CharactersOutsideTheAlphabetsPassThrough()
        {
            // Letters without a Serbian counterpart, digits, punctuation and other scripts are
            // copied unchanged.
            Assert.Equal("QWXY qwxy 0-9, Ы ä!", SerbianAlphabetsConverter.LatinToCyrilic("QWXY qwxy 0-9, Ы ä!"));
            Assert.Equal("QWXY abc 0-9, Ы ä!", SerbianAlphabetsConverter.CyrilicToLatin("QWXY abc 0-9, Ы ä!"));
        }

        [Fact]
        public void NullGivesNullAndEmptyGivesEmpty()
        {
            Assert.Null(SerbianAlphabetsConverter.CyrilicToLatin(null));
            Assert.Null(SerbianAlphabetsConverter.LatinToCyrilic(null));
            Assert.Equal("", SerbianAlphabetsConverter.CyrilicToLatin(""));
            Assert.Equal("", SerbianAlphabetsConverter.LatinToCyrilic(""));
        }
    }
}
