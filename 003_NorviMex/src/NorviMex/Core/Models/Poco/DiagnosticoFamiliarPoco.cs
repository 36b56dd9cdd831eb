/*
 * Holds one family member's answers for a diagnostic, all as strings, so age is kept as text. The
 * six-argument constructor assigns each argument to the property of the same name, and the empty
 * one leaves all of them null.
 */
namespace NorviMex.Core.Models.Poco
{
    public class DiagnosticoFamiliarPoco
    {
        public string parentesco { get; set; }

        public string sexo { get; set; }
        public string idade { get; set; }
        public string escolaridade { get; set; }
        public string informatica { get; set; }
        public string produtiva { get; set; }

        public DiagnosticoFamiliarPoco()
        {

        }
        public DiagnosticoFamiliarPoco(string parentesco, string sexo, string idade, string escolaridade, string informatica, string produtiva)
        {
            this.parentesco = parentesco;
            this.sexo = sexo;
            this.idade = idade;
            this.escolaridade = escolaridade;
            this.informatica = informatica;
            this.produtiva = produtiva;
        }
    }
}
