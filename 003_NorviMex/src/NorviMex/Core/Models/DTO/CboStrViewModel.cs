namespace NorviMex.Core.Models.DTO
{
    /// <summary>
    /// Item of a picker: the value stored (Id) and the text shown (Name).
    /// </summary>
    public class CboStrViewModel
    {
        public CboStrViewModel()
        {
        }

        public CboStrViewModel(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; set; }

        public string Name { get; set; }
    }
}
