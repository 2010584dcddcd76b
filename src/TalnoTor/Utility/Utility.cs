/*
 * NetworkManager and ClientHTTP import this namespace; nothing in it is used, so it is declared empty.
 */
namespace TalnoTor.Utility {
}
