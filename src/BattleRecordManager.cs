/*
 * Collects text battle records, stores each one in Records and pushes it into the render frame
 * data at the current battle time. InitRecord must run first because Records is null until then.
 * Text can be built in pieces between StartRecord and EndRecord, or added whole with InsertRecord.
 */
using pellanix;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class BattleRecordManager : Singleton<BattleRecordManager>
{

    public List<string> Records { get; private set; }
    private StringBuilder sb;
    public string RecordString()
    {
        // Returns an empty string when nothing is recorded. Otherwise each record is placed on its
        // own line.
        if (Records == null || Records.Count <= 0)
        {
            return string.Empty;
        }
        StringBuilder rList = new StringBuilder();
        for (int i = 0; i < Records.Count; ++i)
        {
            rList.AppendLine(Records[i]);
        }

        return rList.ToString();
    }
    public void InitRecord()
    {
        if (Records == null)
        {
            Records = new List<string>();
        }
        Records.Clear();
        // Dropping sb discards any batch still open from a previous battle.
        sb = null;
    }

    public void StartRecord()
    {
        sb = new StringBuilder();
    }
    public void Record(string log)
    {
        // Text logged while no batch is open is ignored.
        if (sb != null)
        {
            sb.Append(log);
        }
    }

    public void EndRecord()
    {
        submitRecord();
    }

    public void InsertRecord(string record)
    {
        // Empty records are skipped, so they reach neither the frame data nor Records.
        if (record.Length <= 0)
        {
            return;
        }
        BattleDebug.Debug.Log("插入记录:" + record);
        ////插入记录到帧数据
        int curTime = (int)BattleManager.instance.TotalBattleTime;
        Singleton<BattleRenderFrameManager>.GetInstance().PushBattleRecordFrameData(curTime, 0, record);
        Records.Add(record);
    }

    private void submitRecord()
    {
        if (sb != null)
        {
            BattleDebug.Debug.Log("提交记录:" + sb.ToString());
            ///提交记录到帧数据
            int curTime = (int)BattleManager.instance.TotalBattleTime;
            Singleton<BattleRenderFrameManager>.GetInstance().PushBattleRecordFrameData(curTime, 0, sb.ToString());
            Records.Add(sb.ToString());
        }
        // Clearing sb closes the batch, so a second EndRecord adds nothing.
        sb = null;
    }
}
