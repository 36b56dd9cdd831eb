/*
 * Gives API DTOs one fixed hash secret and makes subclasses define their own ToHashText.
 */
using GARSAREL.Framework.Util.Util.Hash;

namespace NorviMex.Core.Models.DTO.ApiDTO
{
    public abstract class BaseGenericGeraHash : GenericGeraHash
    {
        public BaseGenericGeraHash() : base("YOUR_HASH_SECRET")
        {
        }

        public abstract override string ToHashText();
    }
}
