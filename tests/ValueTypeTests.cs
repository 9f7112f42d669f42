/*
 * Checks loading, formatting and comparing of CEP, CodigoCBO and Competencia, and that a refused
 * Load throws.
 */
using Brabevex.Br;
using Brabevex.Context;
using Brabevex.Primitive;
using Xunit;

namespace Brabevex.Br.Tests
{
	public class ValueTypeTests
	{
		private BrabevexThreadContext thread = new BrabevexThreadContext();

		[Fact]
		public void CEPLoadsEightDigitsOnly()
		{
			CEP cep = new CEP(thread);
			cep.Load("01310100");
			Assert.Equal("01310-100", cep.PsFormat());
			Assert.Throws<BrabevexInvalidFormatException>(() => cep.Load("0131010"));
			Assert.Throws<BrabevexInvalidFormatException>(() => cep.Load("0131010A"));
			// A refused Load leaves the value held before it, since Load in BrabevexValueType
			// stores only on a fit.
			Assert.Equal("01310-100", cep.PsFormat());
		}

		[Fact]
		public void CodigoCBOLoadsFourOrSixCharacters()
		{
			CodigoCBO cbo = new CodigoCBO(thread);
			cbo.Load("212405");
			Assert.Equal("2124-05", cbo.PsFormat());
			cbo.Load("0012");
			Assert.Equal("0012", cbo.PsFormat());
			Assert.Throws<BrabevexInvalidFormatException>(() => cbo.Load("21240"));
		}

		[Fact]
		public void CompetenciaReadsShowsAndComparesMonths()
		{
			Competencia competencia = new Competencia(thread);
			competencia.LoadByEKey("03/2024");
			Assert.Equal("03-2024", competencia.PsFormat());
			Assert.Equal("032024", competencia.EKey);
			// December 2023 must sort before January 2024, so Compare has to weigh the year before
			// the month. A plain ordinal compare of these two strings would give 1.
			Assert.Equal(-1, competencia.Compare("122023", "012024"));
			Assert.Throws<BrabevexInvalidFormatException>(() => competencia.LoadByEKey("13/2024"));
		}
	}
}
