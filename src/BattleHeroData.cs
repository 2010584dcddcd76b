/*
 * Builds a battle-side hero snapshot from Game.Data.HeroData, always producing six gest slots and
 * keeping only positioned pets as exercises; both constructors start HP and MP at 10000.
 */
using System;
using System.Collections.Generic;
using Game.Data;
using UnityEngine;

[Serializable]
public class BattleHeroData : BaseObject<BattleHeroData> {
    public int InstanceID;
    public int TypeID;

    public string Name;

    public int Lev;

    public string Texture;

    public SexType Sex = SexType.Man;
    public AttributeList Attribute = new AttributeList();
    public List<Gest> GestList = new List<Gest>();
    public List<Exercise> ExerciseList = new List<Exercise>();

    public BattleHeroData()
    {
        CurrHp = 10000;
        CurrMp = 10000;
    }

    public BattleHeroData(Game.Data.HeroData hero)
    {
        CurrHp = 10000;
        CurrMp = 10000;
        InstanceID = hero.InstanceID;
        TypeID = hero.TypeID;
        Name = hero.Name;
        Lev = hero.Lev;
        Attribute = hero.Attribute.DeepClone();
        Texture = hero.Texture;
        Sex = hero.Sex;
        GestList = new List<Gest>();
        // Positions 1 to 6 are filled in order, so GestList index i always holds position i+1,
        // occupied or not.
        for (int i = 0; i < 6; i++)
        {
            int pos = i + 1;
            GestData gdata = hero.GetGestByPos(pos);
            if (gdata != null)
            {
                GestList.Add(new Gest(gdata.InstanceID,gdata.TypeID,gdata.GestLv,gdata.GestLayer,gdata.Pos));
            }
            else
            {
                // An empty slot gets the default gest at level 1 with ID hero InstanceID plus
                // position, e.g. 500 at pos 3 gives 503.
                GestList.Add(new Gest(hero.InstanceID+pos,GameDef.DefaultGestID,1,0,pos));
            }
        }
        ExerciseList = new List<Exercise>();
        var pets = hero.PetValues ;
        foreach (var p in pets)
        {
            // Pets with Pos 0 or below are skipped.
            if (p.Pos > 0)
            {
                ExerciseList.Add(new Exercise(p.InstanceID,p.TypeID, (ExerciseLayerEnum)p.Rank,p.Lv, (ExerciseLayerLvEnum)p.Layer,p.QiHai));
            }
        }
    }

    public int CurrHp { get; set; }

    public int CurrMp { get; set; }
}
