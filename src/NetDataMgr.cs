/*
 * Keeps the latest protobuf message received for each MsgDef and, as each one arrives, updates
 * state derived from it: ID-keyed and type-keyed indexes of bag items and equipment, fields on the
 * first hero in the hero list, and that hero's attributes through HeroMgr. setMsgData is the entry
 * point. It stores the message first and then dispatches on the MsgDef to a handler, which reads
 * that message back through getMsgData. The ID maps and the type lists hold the same message
 * objects, so removals look up the stored instance by ID and drop that exact object from its list.
 * Handlers that index HeroList[0] directly need a GS2CHeroListMsg with at least one hero to have
 * been stored earlier.
 */
using System.Collections.Generic;

public class NetDataMgr {
	/// <summary>
	/// Created on the first getInstance call and reused after that.
	/// </summary>
	private static NetDataMgr _instance;

	/// <summary>
	/// Latest message per MsgDef; a newer message of the same kind replaces the older one, and an
	/// entry can also be set to null while its key stays.
	/// </summary>
	private Dictionary<MsgDef,Google.Protobuf.IMessage> _netMsgDataDict = new Dictionary<MsgDef, Google.Protobuf.IMessage> ();

	/// <summary>
	/// Equipment lists keyed by EquipPos, which addEquipment takes from the config EquipType; each
	/// list is kept in sortEquipment order.
	/// </summary>
	private Dictionary<int,List<Pb.EquipInfoMsg>> _EquipTypeDataDict = new Dictionary<int, List<Pb.EquipInfoMsg>>();
	/// <summary>
	/// Equipment by server ID, holding the same objects as the type lists so either index can reach
	/// one instance.
	/// </summary>
	private Dictionary<int,Pb.EquipInfoMsg> _EquipIDDataDict = new Dictionary<int, Pb.EquipInfoMsg> ();

	private Dictionary<int,Pb.ItemInfoMsg> _packageIDDataDict = new Dictionary<int, Pb.ItemInfoMsg> ();
	/// <summary>
	/// Bag items grouped under the config ItemDefine.Type, not the message TypeID, and kept in
	/// sortPackage order.
	/// </summary>
	private Dictionary<int,List<Pb.ItemInfoMsg>> _packageTypeDataDict = new Dictionary<int, List<Pb.ItemInfoMsg>>();

	private NetDataMgr() {

	}

	/// <summary>
	/// Replaces only the ID-map entry, and only when the ID is already known, then re-sorts the
	/// list for the new message's EquipPos.
	/// </summary>
	private void updateEquipment(Pb.EquipInfoMsg data){
		if (_EquipIDDataDict.ContainsKey (data.ID)) {
			_EquipIDDataDict [data.ID] = data;
			_EquipTypeDataDict [data.EquipPos].Sort (sortEquipment);
		}

	}

	/// <summary>
	/// Inserts or replaces one bag item. The config entry is needed for its Type, so an item whose
	/// TypeID has no config is logged and dropped.
	/// </summary>
	private void addPackageItem(Pb.ItemInfoMsg data){
		if (data == null) {
			return;
		}
		cfg.ItemDefine ItemCfgData = cfg.DataConfigInst.Cfg.GetItemByID (data.TypeID, null);
		if (ItemCfgData != null) {
			
		} else {
			UnityEngine.Debug.Log("error  equipment info is not found  ID :"+data.ID+"    typeID : "+data.TypeID );
			return;
		}

		if (_packageIDDataDict.ContainsKey (data.ID)) {
			if (_packageTypeDataDict.ContainsKey (ItemCfgData.Type)) {
				// The old instance is found through the ID map, so this removal must run before
				// the ID map entry is overwritten below.
				_packageTypeDataDict [ItemCfgData.Type].Remove (_packageIDDataDict [data.ID]);
				_packageTypeDataDict [ItemCfgData.Type].Add (data);
			}
			_packageIDDataDict [data.ID] = data;
		} else {
			_packageIDDataDict.Add (data.ID, data);
			if (_packageTypeDataDict.ContainsKey (ItemCfgData.Type)) { 
				_packageTypeDataDict [ItemCfgData.Type].Add (data);
			} else {
				List<Pb.ItemInfoMsg> lst = new List<Pb.ItemInfoMsg> ();
				lst.Add (data);
				_packageTypeDataDict.Add (ItemCfgData.Type, lst);
			}
		}
		_packageTypeDataDict [ItemCfgData.Type].Sort (sortPackage);

	}
	/// <summary>
	/// Adds one piece of equipment to both indexes; config is required, and without it the item is
	/// logged and skipped.
	/// </summary>
	private void addEquipment(Pb.EquipInfoMsg data){
		if (data == null) {
			return;
		}
		cfg.EquipDefine equipDefine = cfg.DataConfigInst.Cfg.GetEquipByID (data.TypeID, null);
		if (equipDefine != null) {
			// EquipPos is overwritten from config before any keying, so the position sent by the
			// server is ignored.
			data.EquipPos = equipDefine.EquipType;
		} else {
			UnityEngine.Debug.Log("error  equipment info is not found  ID :"+data.ID+"    typeID : "+data.TypeID );
			return;
		}

		if (_EquipTypeDataDict.ContainsKey (data.EquipPos)) { 
			_EquipTypeDataDict [data.EquipPos].Add (data);
		} else {
			List<Pb.EquipInfoMsg> lst = new List<Pb.EquipInfoMsg> ();
			lst.Add (data);
			_EquipTypeDataDict.Add (data.EquipPos, lst);
		}
		if (_EquipIDDataDict.ContainsKey (data.ID)) {
			_EquipIDDataDict [data.ID] = data;
		} else {
			_EquipIDDataDict.Add (data.ID, data);
		}
		_EquipTypeDataDict [data.EquipPos].Sort (sortEquipment);

	}

	/// <summary>
	/// Drops the stored instance from the list at its recorded EquipPos and then from the ID map;
	/// an unknown ID does nothing.
	/// </summary>
	private void removeEquipment(int equipID){
		if (_EquipIDDataDict.ContainsKey (equipID)) {
			Pb.EquipInfoMsg equipData = _EquipIDDataDict [equipID];
			if (_EquipTypeDataDict.ContainsKey (equipData.EquipPos)) { 
				_EquipTypeDataDict [equipData.EquipPos].Remove (equipData);
			}
			_EquipIDDataDict.Remove (equipID);

		} else {
			return;
		}
	}
	/// <summary>
	/// Removes a bag entry by ID, looking up its type list under the item's TypeID.
	/// </summary>
	private void removePackage(int equipID){
		if (_packageIDDataDict.ContainsKey (equipID)) {
			Pb.ItemInfoMsg packageData = _packageIDDataDict [equipID];
			if (_packageTypeDataDict.ContainsKey (packageData.TypeID)) { 
				_packageTypeDataDict [packageData.TypeID].Remove (packageData);
			}
			_packageIDDataDict.Remove (equipID);

		} else {
			return;
		}
	}

	/// <summary>
	/// Subtracts Count from a stored stack. For example, with 5 held, removing 3 leaves 2 in place,
	/// while removing 5 or more deletes the entry from both indexes.
	/// </summary>
	private void removePackageItem(int ItemID,int Count){
		if (_packageIDDataDict.ContainsKey (ItemID)) {
			cfg.ItemDefine ItemCfgData = cfg.DataConfigInst.Cfg.GetItemByID (_packageIDDataDict [ItemID].TypeID, null);
			if (ItemCfgData != null) {

			} else {
				UnityEngine.Debug.Log ("error  package info is not found  ID :" + ItemID);
				return;
			}

			Pb.ItemInfoMsg packageData = _packageIDDataDict [ItemID];
			if (packageData.Count > Count) {
				// The stack is changed in place and its list is not re-sorted, although Count is
				// part of the sortPackage key.
				packageData.Count -= Count;
				return;
			}
			if (_packageTypeDataDict.ContainsKey (ItemCfgData.Type)) { 
				_packageTypeDataDict [ItemCfgData.Type].Remove (packageData);
			}
			_packageIDDataDict.Remove (ItemID);

		} else {
			return;
		}
	}

	/// <summary>
	/// Orders higher quality first and, within equal quality, higher ID first. For example, Qua 2
	/// and ID 15 give 200000015, which sorts before Qua 1 and ID 999 at 100000999. Quality
	/// dominates only while IDs stay below 100000000.
	/// </summary>
	private int sortEquipment(Pb.EquipInfoMsg m1,Pb.EquipInfoMsg m2){
		int value1 = m1.Qua*100000000 + m1.ID;
		int value2 = m2.Qua*100000000 + m2.ID;
		if (value1 > value2) {
			return -1;
		}
		if (value1 < value2) {
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Sorts descending on a long key built from the config quality, the ID and the count. For
	/// example, Qua 1, ID 3 and Count 4 give 1000000000 + 30000000 + 4 = 1030000004. Each
	/// comparison looks up config for both items.
	/// </summary>
	private int sortPackage(Pb.ItemInfoMsg m1,Pb.ItemInfoMsg m2){
		cfg.ItemDefine ItemCfgData1 = cfg.DataConfigInst.Cfg.GetItemByID (m1.TypeID, null);
		cfg.ItemDefine ItemCfgData2 = cfg.DataConfigInst.Cfg.GetItemByID (m2.TypeID, null);
		long value1 = ItemCfgData1.Qua*1000000000L +  m1.ID*10000000L +m1.Count;
		long value2 = ItemCfgData2.Qua*1000000000L +  m2.ID*10000000L +m2.Count;
		if (value1 > value2) {
			return -1;
		}
		if (value1 < value2) {
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Applies a full bag message by upserting every listed item into both indexes. Entries missing
	/// from the message are left in place, and every list is sorted once at the end instead of
	/// after each insert.
	/// </summary>
	private void addPackageItem(){
		Pb.GS2CItemPackageMsg packageMsg = getInstance().getMsgData<Pb.GS2CItemPackageMsg> (MsgDef.GS2CItemPackageMsg_ID);
		if (packageMsg == null) {
			return;
		}
		for (int i = 0; i < packageMsg.ItemList.Count; i++) {
			cfg.ItemDefine ItemCfgData = cfg.DataConfigInst.Cfg.GetItemByID (packageMsg.ItemList [i].TypeID, null);
			if (ItemCfgData != null) {

			} else {
				UnityEngine.Debug.Log("error  package info is not found  ID :"+packageMsg.ItemList[i].ID+"    typeID : "+packageMsg.ItemList [i].TypeID );
				continue;
			}
			// Removes the previously stored instance of this ID first, so a re-sent item replaces
			// its entry instead of appearing twice.
			if (_packageIDDataDict.ContainsKey (packageMsg.ItemList[i].ID) && _packageTypeDataDict.ContainsKey (ItemCfgData.Type)) {
				_packageTypeDataDict [ItemCfgData.Type].Remove (_packageIDDataDict [packageMsg.ItemList [i].ID]);
			}
			if (_packageTypeDataDict.ContainsKey (ItemCfgData.Type)) { 
				_packageTypeDataDict [ItemCfgData.Type].Add (packageMsg.ItemList [i]);
			} else {
				List<Pb.ItemInfoMsg> lst =new List<Pb.ItemInfoMsg>();
				lst.Add (packageMsg.ItemList [i]);
				_packageTypeDataDict.Add (ItemCfgData.Type,lst);
			}
			if (_packageIDDataDict.ContainsKey (packageMsg.ItemList[i].ID)) {
				_packageIDDataDict [packageMsg.ItemList [i].ID] = packageMsg.ItemList [i];
			} else {
				_packageIDDataDict.Add (packageMsg.ItemList [i].ID, packageMsg.ItemList [i]);
			}
		}
		foreach (var item in _packageTypeDataDict) {
			item.Value.Sort (sortPackage);
		}
	}

	/// <summary>
	/// Reads the stored equipment-bag message only to check that it exists, then re-sorts every
	/// existing type list.
	/// </summary>
	private void addEquipment(){
		Pb.GS2CEquipPackageMsg equipPackageMsg = getInstance().getMsgData<Pb.GS2CEquipPackageMsg> (MsgDef.GS2CEquipPackageMsg_ID);
		if (equipPackageMsg == null) {
			return;
		}

		foreach (var item in _EquipTypeDataDict) {
			item.Value.Sort (sortEquipment);
		}
	}

	public static NetDataMgr getInstance(){
		if (_instance == null) {
			_instance = new NetDataMgr ();
		}
		return _instance;
	}

	/// <summary>
	/// Makes sure HeroMgr holds a hero for the first entry's TypeID, then has it recompute its
	/// attributes; a missing message or an empty list does nothing.
	/// </summary>
	public void setPlayerInfo(){
	        if (getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID) != null &&
                getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID).HeroList.Count>0){
		if(HeroMgr.getInstance().GetHero (getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID).HeroList[0].TypeID) == null){
		                HeroMgr.getInstance().AddHero (getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID).HeroList[0].TypeID);
		        }
		        HeroMgr.getInstance().GetHero (getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID).HeroList[0].TypeID).SetAttr ();
		}
	}

	/// <summary>
	/// Copies Exp and Lev into the first GestPhase entry of the first hero whose GestType matches;
	/// nothing changes if none matches.
	/// </summary>
	public void setGestPhaseLevInfo(){
		Pb.GS2CHeroListMsg playerInfo = getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);
		Pb.GS2CUpGestPhaseLevRetMsg msg = getInstance().getMsgData<Pb.GS2CUpGestPhaseLevRetMsg>(MsgDef.GS2CUpGestPhaseLevRetMsg_ID);
		for (int i = 0; i < playerInfo.HeroList [0].GestPhaseList.Count; i++) {
			if (playerInfo.HeroList [0].GestPhaseList [i].GestType == msg.GestType) {
				playerInfo.HeroList [0].GestPhaseList [i].Exp = msg.GestPhaseExp;
				playerInfo.HeroList [0].GestPhaseList [i].Lev = msg.GestPhaseLev;
				break;
			}
		}
	}

	/// <summary>
	/// Stores the new BreakCount on the matching GestPhase entry, then passes the type and count to
	/// the HeroMgr hero, creating that hero first if needed.
	/// </summary>
	public void setGestPhaseTPInfo(){
		Pb.GS2CHeroListMsg playerInfo = getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);
		Pb.GS2CUpGestPhaseRetMsg msg = getInstance().getMsgData<Pb.GS2CUpGestPhaseRetMsg>(MsgDef.GS2CUpGestPhaseRetMsg_ID);
		for (int i = 0; i < playerInfo.HeroList [0].GestPhaseList.Count; i++) {
			if (playerInfo.HeroList [0].GestPhaseList [i].GestType == msg.GestType) {
				playerInfo.HeroList [0].GestPhaseList [i].BreakCount = msg.BreakCount;
				break;
			}
		}
        if (HeroMgr.getInstance().GetHero(playerInfo.HeroList[0].TypeID) == null){
            HeroMgr.getInstance().AddHero(playerInfo.HeroList[0].TypeID);
        }
        HeroMgr.getInstance ().GetHero (playerInfo.HeroList[0].TypeID).AddGestPhaseAttri (msg.GestType,msg.BreakCount);
	}

	/// <summary>
	/// XiSuiType selects which count field receives XiSuiCount. Unlisted types change no field but
	/// are still passed to AddXSAttri.
	/// </summary>
	private void setXSinfo(){
		Pb.GS2CReqPlayerXiSuiRetMsg msg = getInstance().getMsgData<Pb.GS2CReqPlayerXiSuiRetMsg>(MsgDef.GS2CReqPlayerXiSuiRetMsg_ID);
		Pb.GS2CHeroListMsg playerInfo = getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);
        Pb.HeroInfoMsg item = playerInfo.HeroList[0];
        switch (msg.XiSuiType) {
		case 10002:
                item.LiDaoXiSuiCount = msg.XiSuiCount;
			break;
		case 10003:
                item.NeiJingXiSuiCount = msg.XiSuiCount;
			break;
		case 10004:
                item.GenGuXiSuiCount = msg.XiSuiCount;
			break;
		case 10005:
                item.ShenFaXiSuiCount = msg.XiSuiCount;
			break;
		default:
			break;
		}
        if (HeroMgr.getInstance().GetHero(item.TypeID) == null){
            HeroMgr.getInstance().AddHero(item.TypeID);
        }
        HeroMgr.getInstance ().GetHero (item.TypeID).AddXSAttri (msg.XiSuiType,msg.XiSuiCount);
	}

	/// <summary>
	/// Writes the new level to the EquipPosList slot whose Pos matches, inside GS2CPlayerInfoMsg,
	/// then recomputes hero attributes through setPlayerInfo.
	/// </summary>
	private void equipUpLevRet(){
		Pb.GS2CPlayerInfoMsg playerInfo = getInstance().getMsgData<Pb.GS2CPlayerInfoMsg>(MsgDef.GS2CPlayerInfoMsg_ID);
		Pb.GS2CEquipUpLevRetMsg msg = getInstance().getMsgData<Pb.GS2CEquipUpLevRetMsg>(MsgDef.GS2CEquipUpLevRetMsg_ID);
		for (int i = 0; i < playerInfo.EquipPosList.Count; i++) {
			if (playerInfo.EquipPosList [i].Pos == msg.EquipPos) {
				playerInfo.EquipPosList [i].Lev = msg.EquipLev;
				break;
			}
		}
		setPlayerInfo ();
	}

	/// <summary>
	/// Moves equipment between the first hero's EquipList and the bag indexes based on which of
	/// LoadEquipID and UnLoadEquipID are non-zero, then adjusts hero attributes. A non-zero
	/// ErrorCode, or both IDs being zero, changes nothing.
	/// </summary>
	private void setLoadEquip(){
		Pb.GS2CEquipEquipRetMsg msg = getInstance().getMsgData<Pb.GS2CEquipEquipRetMsg>(MsgDef.GS2CEquipEquipRetMsg_ID);
		Pb.GS2CHeroListMsg playerInfo = getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);
		HeroInfo hero = null;
	        Pb.GS2CHeroListMsg heroListMsg = getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);
	        if (heroListMsg != null && heroListMsg.HeroList.Count > 0){
	            if (HeroMgr.getInstance().GetHero(heroListMsg.HeroList[0].TypeID) == null){
	                HeroMgr.getInstance().AddHero(heroListMsg.HeroList[0].TypeID);
	            }
	            hero =  HeroMgr.getInstance().GetHero (heroListMsg.HeroList[0].TypeID);
	        }
	        
		if (hero == null) {
			return;
		}
		if (msg.ErrorCode == 0) {
			// Unequip only: the piece is found in the hero's list, where the last match wins,
			// returned to the bag and its attributes subtracted.
			if (msg.LoadEquipID == 0 && msg.UnLoadEquipID != 0) {
				Pb.EquipInfoMsg unLoadEquipMsg = null;
				for (int i = 0; i < playerInfo.HeroList[0].EquipList.Count; i++) {
					if (playerInfo.HeroList [0].EquipList [i].ID == msg.UnLoadEquipID) {
						unLoadEquipMsg = playerInfo.HeroList [0].EquipList [i];
					}
				}
				if (unLoadEquipMsg != null) {
					playerInfo.HeroList [0].EquipList.Remove (unLoadEquipMsg);
					// addEquipment takes the slot from config again, so the piece goes back into
					// the list for its configured type.
					addEquipment (unLoadEquipMsg);
				}
				hero.subEquipmentAttr (unLoadEquipMsg);

			} else if (msg.LoadEquipID != 0 && msg.UnLoadEquipID == 0) {
				// Equip only: the piece is taken from the bag index, appended to the hero's list
				// and removed from the bag.
				Pb.EquipInfoMsg loadEquipMsg = GetEquipListByID (msg.LoadEquipID);
				if (loadEquipMsg != null) {
					playerInfo.HeroList [0].EquipList.Add (loadEquipMsg);
					removeEquipment (loadEquipMsg.ID);
				}
				hero.addEquipmentAttr (loadEquipMsg);
			} else if (msg.LoadEquipID != 0 && msg.UnLoadEquipID != 0) {
				// Swap: nothing changes unless both pieces are found. The old piece goes back to
				// the bag before the new one is taken out.
				Pb.EquipInfoMsg unLoadEquipMsg = null;
				Pb.EquipInfoMsg loadEquipMsg = GetEquipListByID (msg.LoadEquipID);
				for (int i = 0; i < playerInfo.HeroList[0].EquipList.Count; i++) {
					if (playerInfo.HeroList [0].EquipList [i].ID == msg.UnLoadEquipID) {
						unLoadEquipMsg = playerInfo.HeroList [0].EquipList [i];
					}
				}
				if (unLoadEquipMsg != null && loadEquipMsg!=null ) {
					playerInfo.HeroList [0].EquipList.Remove (unLoadEquipMsg);
					addEquipment (unLoadEquipMsg);
					playerInfo.HeroList [0].EquipList.Add (loadEquipMsg);
					removeEquipment (loadEquipMsg.ID);
					hero.addEquipmentAttr (loadEquipMsg);
					hero.subEquipmentAttr (unLoadEquipMsg);
				}
			} 
		}
	}

	/// <summary>
	/// Stores the message before dispatching, because every handler reads it back through
	/// getMsgData; a MsgDef with no branch below is only stored.
	/// </summary>
	public void setMsgData(MsgDef md,Google.Protobuf.IMessage msg){
		if (_netMsgDataDict.ContainsKey (md)) {
			_netMsgDataDict [md] = msg;
		} else {
			_netMsgDataDict.Add (md, msg);
		}
		if (md == MsgDef.GS2CCompoundItemRetMsg_ID) {
			Pb.GS2CCompoundItemRetMsg msg1 = getInstance().getMsgData<Pb.GS2CCompoundItemRetMsg>(MsgDef.GS2CCompoundItemRetMsg_ID);
			if (msg1.ErrorCode == 0) {
				
			}
		} else if (md == MsgDef.GS2CItemPackageMsg_ID) {
			addPackageItem ();
		} else if(md == MsgDef.GS2CAddItemMsg_ID){
			// An add message can carry several items, and each one goes through the single-item
			// upsert.
			Pb.GS2CAddItemMsg msg1 = getInstance().getMsgData<Pb.GS2CAddItemMsg>(MsgDef.GS2CAddItemMsg_ID);
			for (int i = 0; i < msg1.Info.Count; i++) {
				addPackageItem (msg1.Info [i]);
			}
		}else if(md == MsgDef.GS2CDelItemMsg_ID){
			Pb.GS2CDelItemMsg msg1 = getInstance().getMsgData<Pb.GS2CDelItemMsg>(MsgDef.GS2CDelItemMsg_ID);

			removePackageItem(msg1.ItemID,msg1.Count);

		}else if(md == MsgDef.GS2CEquipUpLevRetMsg_ID){
			equipUpLevRet ();
		} else if (md == MsgDef.GS2CEquipEquipRetMsg_ID) {
			setLoadEquip ();
		} else if (md == MsgDef.GS2CReqPlayerXiSuiRetMsg_ID) {
			setXSinfo();
		} else if (MsgDef.GS2CUpGestPhaseRetMsg_ID == md) {
			setGestPhaseTPInfo ();
		} else if (MsgDef.GS2CUpGestPhaseLevRetMsg_ID == md) {
			setGestPhaseLevInfo ();
		}else if (md == MsgDef.GS2CHeroListMsg_ID) {
			setPlayerInfo();
		} else if (md== MsgDef.GS2CEquipPackageMsg_ID) {
			addEquipment ();
		} else if (md == MsgDef.GS2CRepairEquipRetMsg_ID) {
			// Only the bag's ID map is searched, so durability is updated on a piece held there.
			Pb.GS2CRepairEquipRetMsg msg1 = getInstance().getMsgData<Pb.GS2CRepairEquipRetMsg>(MsgDef.GS2CRepairEquipRetMsg_ID);
			if (msg1 != null && msg1.ErrorCode == 0 ) {
				if (_EquipIDDataDict.ContainsKey (msg1.EquipID)) {
					_EquipIDDataDict [msg1.EquipID].Dura = msg1.Dura;
				}
			}
		} else if (md == MsgDef.GS2CEquipUpStageRetMsg_ID) {
			Pb.GS2CEquipUpStageRetMsg msg1 = getInstance().getMsgData<Pb.GS2CEquipUpStageRetMsg>(MsgDef.GS2CEquipUpStageRetMsg_ID);
	                if (msg1 != null && msg1.ErrorCode == 0 && _EquipIDDataDict.ContainsKey (msg1.EquipID)) {
				_EquipIDDataDict [msg1.EquipID].StageLev = msg1.StageLev;
			}
		} else if (md == MsgDef.GS2CDecomEquipRetMsg_ID) {
			Pb.GS2CDecomEquipRetMsg msg1 = getInstance().getMsgData<Pb.GS2CDecomEquipRetMsg>(MsgDef.GS2CDecomEquipRetMsg_ID);
	                if (msg1 != null && msg1.ErrorCode == 0) {
				removeEquipment (msg1.EquipID);
			}
		} else if (md == MsgDef.GS2CIdentifyEquipRetMsg_ID) {
			// An identified attribute replaces the entry with the same AttrPos, or is appended
			// when no entry has that position.
			Pb.GS2CIdentifyEquipRetMsg msg1 = getInstance().getMsgData<Pb.GS2CIdentifyEquipRetMsg>(MsgDef.GS2CIdentifyEquipRetMsg_ID);
	                if (msg1 != null && msg1.ErrorCode == 0 && _EquipIDDataDict.ContainsKey (msg1.EquipID)) {
				bool flag = true;
				for (int i=0; i<_EquipIDDataDict[msg1.EquipID].AttrList.Count; i++) {
					if (_EquipIDDataDict [msg1.EquipID].AttrList [i].AttrPos == msg1.AttrInfo.AttrPos) {
						flag = false;
						_EquipIDDataDict [msg1.EquipID].AttrList [i] = msg1.AttrInfo;
						break;
					}
				}
				if (flag) {
					_EquipIDDataDict [msg1.EquipID].AttrList.Add (msg1.AttrInfo);
				}
			}
		} else if (md == MsgDef.GS2CReplaceRandattrRetMsg_ID) {
			// Merges each returned attribute into the bag equipment by AttrPos, replacing a match
			// or appending a new entry.
			Pb.GS2CReplaceRandattrRetMsg msg1 = getInstance().getMsgData<Pb.GS2CReplaceRandattrRetMsg>(MsgDef.GS2CReplaceRandattrRetMsg_ID);
			if (msg1.ErrorCode == 0) {
				Pb.EquipInfoMsg tmpInfoMsg = GetEquipListByID (msg1.EquipID);
				if (tmpInfoMsg != null) {
					for (int i = 0; i < msg1.AttrList.Count; i++) {
						bool flag = true;
						for (int j = 0; j < tmpInfoMsg.AttrList.Count; j++) {
							if (tmpInfoMsg.AttrList [j].AttrPos == msg1.AttrList [i].AttrPos) {
								tmpInfoMsg.AttrList [j] = msg1.AttrList [i];
								flag = false;
								break;
							}
						}
						if (flag) {
							tmpInfoMsg.AttrList.Add (msg1.AttrList [i]);
						}
					}
				}
				// Clears the cached random-attribute message so getMsgData returns null for it,
				// while its key stays in the dictionary.
				_netMsgDataDict [MsgDef.GS2CRandGetEquipAttrMsg_ID] = null;

			}
		}
	}

	public int GetEquipMentCount(){
		return _EquipIDDataDict.Count;
	}
	public int GetPackageCount(){
		return _packageIDDataDict.Count;
	}
	/// <summary>
	/// Returns the live internal list, not a copy, or null when no equipment of that type is held.
	/// </summary>
	public List<Pb.EquipInfoMsg> GetEquipListByType(int type){
		if (_EquipTypeDataDict.ContainsKey (type)) {
			return _EquipTypeDataDict [type];
		}
		return null;
	}

	/// <summary>
	/// Same as GetEquipListByType: the live list for a config item type, or null.
	/// </summary>
	public List<Pb.ItemInfoMsg> GetPackageListByType(int type){
		if (_packageTypeDataDict.ContainsKey (type)) {
			return _packageTypeDataDict [type];
		}
		return null;
	}
	public Pb.EquipInfoMsg GetEquipListByID(int id){
		if (_EquipIDDataDict.ContainsKey (id)) {
			return _EquipIDDataDict [id];
		}
		return null;
	}
	public Pb.ItemInfoMsg GetPackageListByID(int id){
		if (_packageIDDataDict.ContainsKey (id)) {
			return _packageIDDataDict [id];
		}
		return null;
	}

	/// <summary>
	/// Returns default(T), which is null for message classes, when nothing was stored; a stored
	/// message of another type makes the cast throw InvalidCastException.
	/// </summary>
	public T getMsgData<T>(MsgDef md) where T:Google.Protobuf.IMessage{
		if (_netMsgDataDict.ContainsKey (md)) {
			return (T)_netMsgDataDict [md];
		}
		return default(T);
	}
}
