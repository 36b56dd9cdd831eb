namespace NorviMex.Core.Models.DTO
{
    /// <summary>
    /// Item of a picker: the value stored (Id) and the text shown (Name).
    /// </summary>
    public class CboViewModel
    {
        public CboViewModel()
        {
        }

        public CboViewModel(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; set; }

        public string Name { get; set; }
    }
}
