/*
 * Pool-managed item type whose parameterless InitItem has an empty body.
 */
using pellanix;
using pellanix.ui;
using UnityEngine;
using UnityEngine.UI;
using Pb;

public class MailRewardItem : LanlaFen.Utils.PoolObject
{
    public void InitItem()
    {

    }
}
