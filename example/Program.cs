/*
 * Runs each Brazilian value type once on one shared thread context and prints the results. Exists
 * answers false on a value that does not fit instead of throwing, while Load and LoadByEKey throw.
 */
using System;
using Brabevex.Br;
using Brabevex.Context;

BrabevexThreadContext thread = new BrabevexThreadContext();

Cnpf cpf = new Cnpf(thread);
Console.WriteLine("CPF 52998224725: " + cpf.Exists("52998224725") + " " + cpf.PsFormat() + " dv " + cpf.Dv);
// Exists runs before Message is read, so the message shows the error this refusal raised.
Console.WriteLine("CPF 52998224726: " + cpf.Exists("52998224726") + " (" + thread.Exception.Message + ")");

Cnpj cnpj = new Cnpj(thread);
Console.WriteLine("CNPJ 11222333000181: " + cnpj.Exists("11222333000181") + " " + cnpj.PsFormat());

Cei cei = new Cei(thread);
Console.WriteLine("CEI 211740060637: " + cei.Exists("211740060637") + " " + cei.PsFormat());

CEP cep = new CEP(thread);
cep.Load("70040010");
Console.WriteLine("CEP 70040010: " + cep.PsFormat());

CodigoCBO cbo = new CodigoCBO(thread);
cbo.Load("212405");
Console.WriteLine("CBO 212405: " + cbo.PsFormat());

Competencia competencia = new Competencia(thread);
competencia.LoadByEKey("03/2024");
Console.WriteLine("Competencia 03/2024: " + competencia.PsFormat());

NomePessoa nome = new NomePessoa(thread);
Console.WriteLine("Nome: " + nome.Abrevia("Maria Aparecida dos Santos Oliveira Pereira", 25, 1, "N", 0));
