/*
 * Checks Cnpf, Cnpj and Cei, and Cnp, which picks among them by length, through Exists, then reads
 * the formatting and the error left on the context.
 */
using Brabevex.Br;
using Brabevex.Context;
using Brabevex.Primitive;
using Xunit;

namespace Brabevex.Br.Tests
{
	public class CnpTests
	{
		/// <summary>
		/// xUnit makes a fresh test class instance for each test, so each test starts with its own
		/// context and no earlier error.
		/// </summary>
		private BrabevexThreadContext thread = new BrabevexThreadContext();

		[Fact]
		public void CnpfAcceptsValidNumberAndRefusesWrongCheckDigits()
		{
			Cnpf cpf = new Cnpf(thread);
			Assert.True(cpf.Exists("52998224725"));
			Assert.Equal("529.982.247-25", cpf.PsFormat());
			Assert.Equal("25", cpf.Dv);
			// Only the last digit differs from the accepted number. Exists catches the thrown
			// error, so the test reads it back from the context.
			Assert.False(cpf.Exists("52998224726"));
			Assert.Equal("BrabevexCmBr", thread.Exception.Source);
			Assert.Equal(1, thread.Exception.Number);
		}

		[Fact]
		public void CnpjAcceptsValidNumberAndRefusesWrongCheckDigits()
		{
			Cnpj cnpj = new Cnpj(thread);
			Assert.True(cnpj.Exists("11222333000181"));
			Assert.Equal("11.222.333/0001-81", cnpj.PsFormat());
			Assert.Equal("81", cnpj.Dv);
			Assert.False(cnpj.Exists("11222333000182"));
			Assert.Equal("BrabevexCmBr 1: 11222333000182", thread.Exception.Message);
		}

		[Fact]
		public void CeiAcceptsValidNumberAndRefusesWrongCheckDigit()
		{
			Cei cei = new Cei(thread);
			Assert.True(cei.Exists("211740060637"));
			Assert.Equal("21174006063/7", cei.PsFormat());
			Assert.Equal("7", cei.Dv);
			Assert.False(cei.Exists("211740060638"));
			Assert.Equal("BrabevexCmBr 1: 211740060638", thread.Exception.Message);
		}

		[Fact]
		public void CnpChecksEachKindByLengthAndRefusesOtherLengths()
		{
			Cnp cnp = new Cnp(thread);
			Assert.True(cnp.Exists("52998224725"));
			Assert.True(cnp.Exists("211740060637"));
			Assert.True(cnp.Exists("11222333000181"));
			// Ten digits is no length Cnp accepts. The test expects error 7 from Brabevex.General
			// rather than the check-digit source.
			Assert.False(cnp.Exists("5299822472"));
			Assert.Equal("Brabevex.General", thread.Exception.Source);
			Assert.Equal(7, thread.Exception.Number);
		}

		[Fact]
		public void CheckDigitsOfZeroAreAccepted()
		{
			Assert.True(new Cnpf(thread).Exists("10000000108"));
			Assert.True(new Cnpj(thread).Exists("11222333001900"));
			Assert.True(new Cei(thread).Exists("211740060060"));
		}

		[Fact]
		public void ComplOfUnknownFormIsRefused()
		{
			// "X,11" fits none of the compl forms that Lengths accepts ("F,n", "V,n" or
			// "V,(a-b,...)"), so with prepareUse true the constructor is expected to throw.
			Assert.Throws<BrabevexInvalidFormatException>(() => new Cnpf("X,11", true, thread));
		}
	}
}
