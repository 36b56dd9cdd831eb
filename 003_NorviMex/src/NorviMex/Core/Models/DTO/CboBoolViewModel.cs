namespace NorviMex.Core.Models.DTO
{
    /// <summary>
    /// classe viewmodel para cálculo dos itens
    /// </summary>
    public class CboBoolViewModel
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public CboBoolViewModel()
        {
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public CboBoolViewModel(bool id, string name)
        {
            // Pairs a display name with a boolean value, as in a Yes/No picker, so the Id can only
            // ever take two values.
            Id = id;
            Name = name;
        }

        /// <summary>
        /// Id
        /// </summary>
        public bool Id { get; set; }

        /// <summary>
        /// Nome
        /// </summary>
        public string Name { get; set; }
    }
}
