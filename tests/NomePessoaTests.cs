/*
 * Checks how Abrevia shortens a name to a maximum length and what it leaves in FirstName,
 * MiddleName and LastName. The tests vary the mode, the "S" flag that drops middle names and the
 * part to return.
 */
using Brabevex.Br;
using Brabevex.Context;
using Xunit;

namespace Brabevex.Br.Tests
{
	public class NomePessoaTests
	{
		private NomePessoa nome = new NomePessoa(new BrabevexThreadContext());

		[Fact]
		public void AbreviaShortensNameToFitItsMaximum()
		{
			// Before any Abrevia call, all three parts are empty.
			Assert.Equal("", nome.FirstName + nome.MiddleName + nome.LastName);
			Assert.Equal("Maria Apa dos S O Pereira", nome.Abrevia("Maria Aparecida dos Santos Oliveira Pereira", 25, 0, "N", 0));
			Assert.Equal("Maria", nome.FirstName);
			Assert.Equal("Apa dos S O", nome.MiddleName);
			Assert.Equal("Pereira", nome.LastName);
			Assert.Equal("", nome.Abrevia("", 25, 0, "N", 0));
		}

		[Fact]
		public void AbreviaDropsTitleAndKeepsOrShortensKinshipWord()
		{
			Assert.Equal("Jose da Silva Filho", nome.Abrevia("Dr. Jose da Silva Filho", 60, 1, "N", 0));
			Assert.Equal("Jose da Silva Fo", nome.Abrevia("Dr. Jose da Silva Filho", 60, 0, "N", 0));
			// With only 15 characters allowed, even mode 1 cuts CARLOS to C, drops DA and shortens
			// FILHO to FO, keeping upper case.
			Assert.Equal("JOSE C SILVA FO", nome.Abrevia("JOSE CARLOS DA SILVA FILHO", 15, 1, "N", 0));
		}

		[Fact]
		public void ConservativeModeCutsToInitialsAndRemIntSDropsMiddleNames()
		{
			Assert.Equal("Maria A S O Pereira", nome.Abrevia("Maria Aparecida dos Santos Oliveira Pereira", 25, 1, "N", 0));
			// A maximum of 5 cannot be met, yet the result still keeps the first and last names.
			Assert.Equal("Joao Souza", nome.Abrevia("Joao Batista Ferreira Souza", 5, 0, "S", 0));
		}

		[Fact]
		public void TipRetGivesOnePartOfTheName()
		{
			Assert.Equal("Joao", nome.Abrevia("Joao Batista Ferreira Souza", 20, 1, "N", 1));
			Assert.Equal("Batista F", nome.Abrevia("Joao Batista Ferreira Souza", 20, 1, "N", 2));
			Assert.Equal("Souza", nome.Abrevia("Joao Batista Ferreira Souza", 20, 1, "N", 3));
		}
	}
}
