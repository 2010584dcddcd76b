/*
 * Holds one equipment slot's position and level, built by passing a server equip-position message
 * to the inherited Update.
 */
namespace Game.Data
{
    public class EquipPosData : BaseObject<EquipPosData>
    {
        public int Pos;
        public int Lev;


        public static EquipPosData Create(Pb.EquipPosMsg obj)
        {
            var data = new EquipPosData();
            data.Update(obj);
            return data;
        }
    }
}
