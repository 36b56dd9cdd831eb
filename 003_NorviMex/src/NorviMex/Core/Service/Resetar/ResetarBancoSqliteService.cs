/*
 * Keeps the repository wrapper given at construction for the parameterless Resetar operation,
 * which takes no input and returns nothing.
 */
using NorviMex.Core.Repository;

namespace NorviMex.Core.Service.Resetar
{
    public class ResetarBancoSqliteService
    {
        private readonly RepositoryWrapper _repositoryWrapper;

        public ResetarBancoSqliteService(RepositoryWrapper repositoryWrapper)
        {
            _repositoryWrapper = repositoryWrapper;
        }

        public void Resetar()
        {
        }
    }
}
