// Stand-in for the game's servers: the account server. Register (a name taken gets 1001) and login (an unknown
// name gets 1004, a wrong password 1003); a login hands out a fresh login key for the game server.
using System;
using Google.Protobuf;
using Pb;

namespace GameServer
{
    public class AccountServer : Session
    {
        public const int AccountAlreadyExist = 1001;
        public const int PasswordError = 1003;
        public const int AccountNotExist = 1004;
        public const int AccountInvalid = 1017;

        readonly World world;

        public AccountServer(World world)
        {
            this.world = world;
        }

        public override void Handle(int id, IMessage msg)
        {
            switch (msg)
            {
                case C2ASRegisterAccountMsg reg:
                    int error = 0;
                    if (string.IsNullOrEmpty(reg.AccountName) || string.IsNullOrEmpty(reg.Password)) error = AccountInvalid;
                    else if (world.Accounts.ContainsKey(reg.AccountName)) error = AccountAlreadyExist;
                    else world.Accounts[reg.AccountName] = reg.Password;
                    Send(new AS2CRegisterAccountRetMsg { ErrorCode = error });
                    break;
                case C2ASLoginMsg login:
                    var ret = new AS2CLoginRetMsg();
                    if (!world.Accounts.TryGetValue(login.AccountName, out var password)) ret.ErrorCode = AccountNotExist;
                    else if (password != login.Password) ret.ErrorCode = PasswordError;
                    else
                    {
                        ret.LoginKey = Guid.NewGuid().ToString("N");
                        world.LoginKeys[ret.LoginKey] = login.AccountName;
                    }
                    Send(ret);
                    break;
                default:
                    Console.WriteLine("[account] no answer to " + msg.GetType().Name);
                    break;
            }
        }
    }
}
