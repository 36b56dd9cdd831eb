/*
 * Logs a user in against the server. Device details are logged locally first, then the credentials
 * and device data are posted. On success the returned user is kept in Usuario, and a login entry
 * is logged under that user's id.
 */
using NorviMex.Core.Models.DTO;
using NorviMex.Core.Repository;
using GARSAREL.Framework.XamarinSqLite.Interface;
using System;
using System.Threading.Tasks;
using static NorviMex.Core.Repository.LogRepository;

namespace NorviMex.Core.Service
{
    public class LoginService
    {
        private readonly RepositoryWrapper _repositoryWrapper;
        private readonly RepositoryRestfulWrapper _repositoryRestfulWrapper;

        public BraviTro.ModelData.DTO.UsuarioLoginRetornoDTO Usuario;

        public LoginService(RepositoryRestfulWrapper repositoryRestfulWrapper, RepositoryWrapper repositoryWrapper)
        {
            _repositoryRestfulWrapper = repositoryRestfulWrapper;
            _repositoryWrapper = repositoryWrapper;
        }

        public async Task AcessarAsync(string login, string senha, LogGenerico logGenerico, IGetTokenGoogleFirebaseMessaging tokenDeMensagem = null)
        {
            // The device entry is written before the request, so it is kept even when the login
            // fails.
            _repositoryWrapper.LogRepository.Incluir(MarcadorEnum.Aparelho, logGenerico);

            // The message token is null when no token provider is passed.
            var usuario = new BraviTro.ModelData.DTO.UsuarioLoginEnvioDTO()
            {
                login = login,
                senha = senha,
                build = logGenerico.build,
                versao = logGenerico.versao,
                identificacao = logGenerico.identificacao,
                tokenDeMensagem = tokenDeMensagem?.GetToken()
            };

            // Usuario is assigned before the IsLogado check, so a rejected login can still leave
            // it holding whatever Post returned.
            Usuario = await _repositoryRestfulWrapper.UsuarioRestfulService.Post(usuario);
            if (!_repositoryRestfulWrapper.UsuarioRestfulService.IsLogado)
            {
                // A plain Exception with no message is the only signal of rejection that callers
                // receive.
                throw new Exception();
            }

            // The logged object carries the login and the device fields but not the password.
            _repositoryWrapper.LogRepository.Incluir(MarcadorEnum.Login, new { login, logGenerico.build, logGenerico.versao, logGenerico.identificacao }, Usuario.usuarioid);
        }
    }
}
