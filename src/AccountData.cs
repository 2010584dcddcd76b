/*
 * Holds an account name and password as two public string fields.
 */
using UnityEngine;

public class AccountData
{
    public string account;
    public string password;
}
