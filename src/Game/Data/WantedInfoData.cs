/*
 * Keeps up to three wanted entries, one per slot keyed by WantedType, plus the remaining refresh
 * count. The constructor fills the slots from a full info message, and UpdateData inserts or
 * updates one slot from a single entry message. Entries can be removed or looked up either by slot
 * or by WantedID.
 */
namespace Game.Data {
    using System.Collections.Generic;
    using Pb;
    using Game.Data;
    using cfg;

    /// <summary>
    /// 单项
    /// </summary>
    public class WantedData {
        public int WantedID;

        public WantedInfoData.WantedType Type;
        public QuestState State;
    }

    /// <summary>
    /// 通缉数据
    /// </summary>
    public class WantedInfoData {
        public enum WantedType {
            Pos1 = 1,
            Pos2 = 2,
            Pos3 = 3,
        }

        public int RemainRefresh;
        public Dictionary<WantedInfoData.WantedType, WantedData> m_Infos = new Dictionary<WantedType, WantedData>();

        public WantedInfoData(GS2CWantedInfoMsg msg) {
            RemainRefresh = msg.RemainRefreshCount;
            m_Infos.Clear();
            foreach (var data in msg.InfoList) {
                // Only type values 1, 2 and 3 are kept, each mapped to its own slot, and other
                // values are skipped. Two entries with the same type in one message make Add
                // throw.
                if (data.WantedType == 1) {
                    WantedData wd = new WantedData();
                    wd.WantedID = data.WantedID;
                    wd.Type = WantedInfoData.WantedType.Pos1;
                    wd.State = (QuestState)data.Status;
                    m_Infos.Add(WantedInfoData.WantedType.Pos1, wd);
                }
                if (data.WantedType == 2) {
                    WantedData wd = new WantedData();
                    wd.WantedID = data.WantedID;
                    wd.Type = WantedInfoData.WantedType.Pos2;
                    wd.State = (QuestState)data.Status;
                    m_Infos.Add(WantedInfoData.WantedType.Pos2, wd);
                }
                if (data.WantedType == 3) {
                    WantedData wd = new WantedData();
                    wd.WantedID = data.WantedID;
                    wd.Type = WantedInfoData.WantedType.Pos3;
                    wd.State = (QuestState)data.Status;
                    m_Infos.Add(WantedInfoData.WantedType.Pos3, wd);
                }
            }
        }

        public void UpdateData(WantedInfoMsg msg) {
            WantedType tp = (WantedType)msg.WantedType;
            if (msg != null) {
                // Works as an upsert: an existing slot keeps its object and receives the new state
                // and ID; otherwise a new entry is added.
                if (m_Infos.ContainsKey(tp)) {
                    m_Infos[tp].State = (QuestState)msg.Status;
                    m_Infos[tp].WantedID = msg.WantedID;
                } else {
                    WantedData wd = new WantedData();
                    wd.Type = tp;
                    wd.WantedID = msg.WantedID;
                    wd.State = (QuestState)msg.Status;
                    m_Infos.Add(tp, wd);
                }
            }
        }

        public void RemoveData(WantedInfoData.WantedType tp) {
            // Removing a missing slot does nothing.
            if (m_Infos.ContainsKey(tp)) {
                m_Infos.Remove(tp);
            }
        }

        public void RemoveData(int wantedID) {
            // Only the first entry with this ID is removed. The break is needed because changing a
            // Dictionary while enumerating it makes the next step throw.
            foreach (var data in m_Infos) {
                if (data.Value.WantedID == wantedID) {
                    m_Infos.Remove(data.Key);
                    break;
                }
            }
        }

        public WantedData QueryData(WantedInfoData.WantedType tp) {
            if (m_Infos.ContainsKey(tp)) {
                return m_Infos[tp];
            }
            return null;
        }

        public WantedData QueryData(int wantedID) {
            // Linear scan that returns the first entry with this ID, or null if none matches.
            foreach (var data in m_Infos) {
                if (data.Value.WantedID == wantedID) {
                    return data.Value;
                }
            }
            return null;
        }
    }
}
