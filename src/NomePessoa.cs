using System;
using Brabevex.Context;
using Brabevex.Primitive;

namespace Brabevex.Br
{
	/// <summary>
	/// Summary description for NomePessoa
	/// </summary>
	[Serializable]
	public class NomePessoa : BrabevexString
	{
		public NomePessoa(BrabevexThreadContext thread)
			: this("", true, thread)
		{
		}
		public NomePessoa(string compl, bool prepareUse, BrabevexThreadContext thread)
			: base(compl, false, thread)
		{
			if (prepareUse)
			{
                Prepare(compl, BrabevexValueType.COMPL_TYPE.complGetSetFormat);
			}
		}
        /// <summary>
        /// The compl is only validated, and the name always holds up to 120 characters.
        /// </summary>
        protected new void Prepare(string compl, BrabevexValueType.COMPL_TYPE complType)
		{
			base.ValidateCompl(compl, complType);
			base.Prepare("V,120",BrabevexValueType.COMPL_TYPE.complFormat);
		}

		private string firstName = "";
		private string middleName = "";
		private string lastName = "";

		public string FirstName
		{
			get
			{
                return firstName.Trim();
			}
		}
		public string MiddleName
		{
			get
			{
                return middleName.Trim();
			}
		}
		public string LastName
		{
			get
			{
                return lastName.Trim();
			}
		}
		public string Name
		{
			get
			{
				// Unlike the trimmed parts, this keeps the trailing spaces that separate the
				// parts.
				return firstName + middleName + lastName;
			}
		}

        /// <summary>
        /// Joins items itemI through itemF inclusive with single spaces.
        /// </summary>
        private string Concat(System.Collections.Specialized.StringCollection objArrList, int itemI, int itemF)
        {
            string sTmp;
            int i;
            sTmp = "";
            for (i = itemI; i <= itemF; i++)
            {
                sTmp = sTmp + objArrList[i] + " ";
            }
            return sTmp.TrimEnd(' ');
        }

        private int Length(System.Collections.Specialized.StringCollection objArrList, int itemI, int itemF)
        {
            return Concat(objArrList, itemI, itemF).Length;
        }

		/// <summary>
		/// Also fills firstName, middleName and lastName as a side effect, and these are cleared
		/// first so an early empty return leaves them empty.
		/// </summary>
		public string Abrevia(string nome, int tmMax, int tpAbr, string remInt, int tipRet)
		{
            /* 
			   Funcao que retorna o nome abreviado de acordo com o limite de tamanho
               tmMax (maximo). 
			 
               Params:  nome   - Nome normal (completo)
			            tmMax  - Limite tamanho maximo
					    tpAbr  - Tipo da abreviacao: 1 = conservadora

                                                     As abreviacoes sempre começam da esquerda para direita.
			             
						remInt - Tipo da primeira abr = 'S' - sempre no meio
                                                        'N' - apenas se necessario.    

                        tipRet - 1 = primeiro nome, 2 = nomes do meio, 3 = ultimo nome,
                                 outro = nome completo
			
			Retorno: O nome solicitado
            */

            string Abr;
			//Marca para o X
			string Marca = "";
			string TipoInt;
			string Sufixo;
			
			//String que vai conter o nome limpo
            string lnome = "";

			//Primeiro nome
            string nomeSaida;
			//Nomes intermediarios ainda nao abreviados
			string nomeCmp;
			int tmpTm;
			int tmpTmDep, vezes = 0;
			bool semProxima;
			//---------------------------------------------------------------
			//Limpa variaveis

            firstName = "";
            middleName = "";
            lastName = "";

			//---------------------------------------------------------------
			//Remove Intermediarios (previo) 
			//Entrada -> (S)empre no meio  (N)ovamente para compor pela esquerda
			if ("s" == remInt.ToLower())
			{
				TipoInt = "s";
			}
			else
			{
				TipoInt = "n";
			}

			//Sai fora caso esteja nulo ou menor que 1
			if (nome == "" || tmMax < 1)
			{
				return "";
			}

			//Limpa de caracteres diferentes
            for (int p = 0; p <= (nome.Length - 1); p++)
            {
                // Any character outside this set, including digits and upper-case-only accents,
                // becomes a space, so it splits the words instead of joining them.
                if (" '´aãáàâbcçdeéèêfghiíìîjklmnñoõóòôpqrstuúùûüvxwyz".IndexOf(nome[p].ToString().ToLower()) >= 0)
                {
                    lnome += nome[p].ToString();
                }
                else
                {
                    lnome += " ";
                }
            }

            System.Collections.Specialized.StringCollection arrLst = new System.Collections.Specialized.StringCollection();

            arrLst.AddRange(lnome.Trim().Split(' '));

			// i is decremented after each removal so the item shifted into place is checked too.
			for (int i = 0; i < arrLst.Count; i++)
			{
				if (arrLst[i] == "")
				{
					arrLst.RemoveAt(i);
					i--;
				}
			}

			// A leading title is dropped only when another word follows, so a one-word name stays
			// as it is.
			if (arrLst.Count > 1 && ("|BEL|BACHAREL|CAP|CAPITAO|CEL|CORONEL|DR|DOUTOR|DRA|DOUTORA|ENG|ENGENHEIRO|GAL|GENERAL|MAJ|MAJOR|MED|MEDICO|MIN|MINISTRO|PE|PADRE|PROF|PROFESSOR|SARG|SARGENTO|TEN|TENENTE|VVA|VIUVA||VVO|VIUVO|").IndexOf("|" + arrLst[0].ToUpper() + "|", 0) >= 0)
			{
				arrLst.RemoveAt(0);
			}
			if (arrLst.Count <= 0)
			{
				return "";
			}

			nomeSaida = arrLst[0] + " ";
			// A trailing kinship or ordinal word is kept with the surname, which needs at least
			// three words; its lookup key is the word between "." and "#".
			if (arrLst.Count > 2 && ("#JR .JUNIOR#BIS.BISNETA#BIS.BISNETO#BIS.BISNETAS#BIS.BISNETOS#NT .NETO#NT .NETA#NT .NETOS#NT .NETAS#FA .FILHA#FA .FILHAS#FO .FILHO#FO .FILHOS#SOB.SOBRINHO#SOB.SOBRINHOS#SOB.SOBRINHA#SOB.SOBRINHAS#PM .PRIMO#PM .PRIMA#PM .PRIMOS#PM .PRIMAS#PRI.PRIMEIRO#PRI.PRIMEIRA#PRI.PRIMEIROS#PRI.PRIMEIRAS#SEG.SEGUNDO#SEG.SEGUNDA#SEG.SEGUNDOS#SEG.SEGUNDAS#TER.TERCEIRO#TER.TERCEIRA#TER.TERCEIROS#TER.TERCEIRAS#").IndexOf("." + arrLst[arrLst.Count - 1].ToUpper() + "#", 0) >= 0)
			{
				lastName = arrLst[arrLst.Count - 2] + " ";
				if (tpAbr == 1 && Length(arrLst, 0, (arrLst.Count - 1)) <= tmMax)
				{
					lastName += arrLst[arrLst.Count - 1];
				}
				else
				{
					// The three-letter short form stored before the matched word, for example "FO
					// " for FILHO, is used with its trailing space trimmed.
					Sufixo = "#JR .JUNIOR#BIS.BISNETA#BIS.BISNETO#BIS.BISNETAS#BIS.BISNETOS#NT .NETO#NT .NETA#NT .NETOS#NT .NETAS#FA .FILHA#FA .FILHAS#FO .FILHO#FO .FILHOS#SOB.SOBRINHO#SOB.SOBRINHOS#SOB.SOBRINHA#SOB.SOBRINHAS#PM .PRIMO#PM .PRIMA#PM .PRIMOS#PM .PRIMAS#PRI.PRIMEIRO#PRI.PRIMEIRA#PRI.PRIMEIROS#PRI.PRIMEIRAS#SEG.SEGUNDO#SEG.SEGUNDA#SEG.SEGUNDOS#SEG.SEGUNDAS#TER.TERCEIRO#TER.TERCEIRA#TER.TERCEIROS#TER.TERCEIRAS#".Substring("#JR .JUNIOR#BIS.BISNETA#BIS.BISNETO#BIS.BISNETAS#BIS.BISNETOS#NT .NETO#NT .NETA#NT .NETOS#NT .NETAS#FA .FILHA#FA .FILHAS#FO .FILHO#FO .FILHOS#SOB.SOBRINHO#SOB.SOBRINHOS#SOB.SOBRINHA#SOB.SOBRINHAS#PM .PRIMO#PM .PRIMA#PM .PRIMOS#PM .PRIMAS#PRI.PRIMEIRO#PRI.PRIMEIRA#PRI.PRIMEIROS#PRI.PRIMEIRAS#SEG.SEGUNDO#SEG.SEGUNDA#SEG.SEGUNDOS#SEG.SEGUNDAS#TER.TERCEIRO#TER.TERCEIRA#TER.TERCEIROS#TER.TERCEIRAS#".IndexOf("." + arrLst[arrLst.Count - 1].ToUpper() + "#", 0) - 3, 3).Trim();
					// The short form copies the case of the original word: all lower, capitalised,
					// or as listed.
					if (Char.IsLower(arrLst[arrLst.Count - 1], 0))
					{
						lastName += Sufixo.ToLower();
					}
					else if (Char.IsLower(arrLst[arrLst.Count - 1], 1))
					{
						lastName += (Sufixo[0] + Sufixo.Substring(1, Sufixo.Length-1).ToLower());
					}
					else
					{
						lastName += Sufixo;
					}
				}
				if (arrLst.Count > 3)
				{
					middleName = Concat(arrLst, 1, (arrLst.Count - 3)) + " ";
				}
			}
			else if (arrLst.Count > 1)
			{
				lastName = arrLst[arrLst.Count - 1];
				if (arrLst.Count > 2)
				{
					middleName = Concat(arrLst, 1, (arrLst.Count - 2)) + " ";
				}
			}

			nomeCmp = middleName;
			// With middle names present, tmpTm starts above tmMax so the loop runs at least once.
			tmpTm = tmMax;
			if (middleName != "")
			{
				tmpTm++;
			}
			middleName = "";

			// Each pass takes the next middle name from nomeCmp and shortens it until the whole
			// name fits. "#" marks a place in middleName and is not counted in the length.
			while (tmpTm > tmMax)
			{
				tmpTm = (nomeSaida + middleName + lastName + nomeCmp).Length;
				if (middleName.IndexOf("#", 0) >= 0)
				{
					tmpTm--;
				}

				if (tmpTm > tmMax)
				{
					Abr = "";
					// Pega a proxima da lista
					if (nomeCmp.IndexOf(' ') >= 0)
					{
						semProxima = false;
						Abr = nomeCmp.Substring(0, nomeCmp.IndexOf(' '));
						nomeCmp = nomeCmp.Substring(Abr.Length + 1);
                        Abr = Abr.Trim();
					}
					else
					{
						semProxima = true;
					}

					// Compatibilidade com ABRNOMES
					if (middleName == "" && vezes == 0)
					{
						// When a particle such as DA or DOS comes first in conservative mode, it
						// is not kept whole.
						if ("#DA.#DE.#DI.#DO.#DU.#DAS.#DOS.#DEL.#DER.#LA.#LE.#LES.#LOS.#VAN.#VON.#EL.".IndexOf('#' + Abr.ToUpper() + ".") >= 0 && tpAbr == 1)
						{
							vezes = 2;
						}
						else
						{
							middleName = Abr;
							Abr = "";
							vezes = 1;
						}
					}
					
					tmpTmDep = Abr.Length;
					// Caso a abreviação a ser adicionada for um complemento, então faz a sua abreviação
					// no formato intermediario: "X"
					if ("#DA.#DE.#DI.#DO.#DU.#DAS.#DOS.#DEL.#DER.#LA.#LE.#LES.#LOS.#VAN.#VON.#EL.".IndexOf( '#' + Abr.ToUpper() + ".") >= 0)
					{
						if (tpAbr == 1)
						{
							Abr = "";
						}
						else
						{
							// Abreviacao nao pode concatenar mais de uma vez
							middleName = middleName.Replace("#", "");

							Abr = Abr + "# ";
							Marca = Abr;
						}
					}
						// Caso seja um nome normal, então faz a abreviação no formato X
					else if (tmpTmDep > 1)
					{
						// The name is cut just far enough to fit when the shortage is smaller than
						// the word; for example, an 8-letter word with 3 characters over keeps 5
						// letters. Conservative mode always cuts to one letter.
						tmpTmDep = tmpTm - tmMax - tmpTmDep;
						// Para acertar o tamanho na primeira iteração (sempre abreviar até curto tamanho)
						if (tpAbr == 1)
						{
							tmpTmDep = 0;
						}
						if (tmpTmDep >= 0)
						{
							Abr = Abr.Substring(0, 1);
						}
						else
						{
							Abr = Abr.Substring(0, tmpTmDep * -1);
						}

						Abr = (Abr + " ");
					}
					else if (TipoInt == "*" && tmpTmDep == 1)
					{
						Abr = "";
					}
					// Caso abreviação tenha apenas 1 letra ex. N (Neto)
					else if (semProxima == false)
					{
						Abr = (Abr + " ");
					}

					// Adiciona a abreviação no nome
					middleName = (middleName + Abr);

					// A primeira pessoa sempre será totalmente abreviada na primeira passada
					if (semProxima == true)
					{
						if (vezes == 1)
						{
							// Testa se o nome foi abreviado uma vez apenas (o caso da primeira pessoa)
							vezes = 2;
							// Marca da primeira pessoa
							Marca = "#";
						}
						else if (TipoInt == "s" && Marca == "")
						{
							// Tenta inicialmente acertar o limite do nome
							TipoInt = "*";
							Marca = "#";
						}
						// Caso "Marca" for diferente de vazio, "Marca" guarda a posição de primeira pessoa
						// no nome do meio. Corrobora para não deixar o nome abreviado por completo
						
						if (Marca != "")
						{
							//Elimina	a marca da primeira pessoa
							middleName = middleName.Replace(Marca, "");
							// Limpa a marca da primeira pessoa
							Marca = "";
							nomeCmp = middleName;
							middleName = "";
						}
						else
						{
							// Variavel tm utilizada para indicar que o laco while é para continuar e não parar
							tmpTm = tmMax;
						}
					}
				}
				
			}
			
			// Names not yet shortened are put back after the shortened ones, and the marks are
			// removed.
			middleName = middleName + nomeCmp;
            middleName = middleName.Replace("#", "");
            firstName = nomeSaida;

            if (tipRet == 1)
                return nomeSaida.Trim();
            else if (tipRet == 2)
                return middleName.Trim();
            else if (tipRet == 3)
                return lastName.Trim();
            else
                return nomeSaida + middleName + lastName;
		}
	}
}
