/*
 * Fungus command that writes a random full name into a chosen StringVariable. First and last names
 * are drawn independently from the RandomName config table and joined with no separator.
 */
using cfg;
using Fungus;
using UnityEngine;

[CommandInfo("Custom",
         "Random Name",
         "随机名字")]
public class GetRandomNameCommand : Command
{
    [VariableProperty(typeof(StringVariable))]
    [SerializeField]
    protected StringVariable playerName;

    public override void OnEnter()
    {
        base.OnEnter();
        playerName.Value = GetRandomName();
        Continue();
    }

    private string GetRandomName()
    {
        int nameCount = DataConfigInst.Cfg.RandomName.Count;

        string randomFirstName = string.Empty;
        // Rerolls until the chosen entry has a non-null, non-empty first name, so entries with
        // blank parts are skipped.
        while (randomFirstName == null|| randomFirstName == string.Empty|| randomFirstName == string.Empty)
        {
            // The integer overload excludes the upper bound, so index stays within 0 to nameCount
            // - 1.
            int index = Random.Range(0, nameCount);
            randomFirstName = DataConfigInst.Cfg.RandomName[index].FirstName;
        }
       
        string randomLastName = string.Empty;
        while (randomLastName == null || randomLastName == string.Empty || randomLastName == string.Empty)
        {
            // A second independent draw, so the last name usually comes from a different row than
            // the first name.
            int index = Random.Range(0, nameCount);
            randomLastName = DataConfigInst.Cfg.RandomName[index].LastName;
        }      

        return randomFirstName + randomLastName;
    }
}
