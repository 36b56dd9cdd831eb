namespace NorviMex.Core.Models.Poco.Educ.EducAter
{
    /// <summary>
    /// Categoria de Bovinocultura de Corte - Para educ
    /// </summary>
    public class BovinoculturaCorteCategoriaPoco
    {
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="educdominioidcategoria"></param>
        /// <param name="tipo"></param>
        /// <param name="pesoReferencia"></param>
        public BovinoculturaCorteCategoriaPoco(int educdominioidcategoria, string tipo, int pesoReferencia)
        {
            // Reference weight for a beef-cattle category. The type code is stored as it is given,
            // with no check that it is "N" or "B".
            this.educdominioidcategoria = educdominioidcategoria;
            this.tipo = tipo;
            this.PesoReferencia = pesoReferencia;
        }

        /// <summary>
        /// Categoria id
        /// </summary>
        public int educdominioidcategoria { get; set; }

        /// <summary>
        /// Tipo N ou B
        /// </summary>
        public string tipo { get; set; }

        /// <summary>
        /// Peso Referência
        /// </summary>
        public int PesoReferencia { get; set; }
    }
}
