/*
 * Defines three protobuf messages for a battle exchange: a start request with ten int32 selectors,
 * a start reply with stage, battle id, seed, npc and error code, and a verify request with the
 * battle's result figures. Each message keeps its values in private fields behind plain
 * properties. WriteTo and CalculateSize turn those fields into wire bytes, and the static Parser
 * together with MergeFrom(CodedInputStream) rebuilds a message from them. Every field follows
 * proto3 rules: a zero or false value is never written, is skipped by MergeFrom(other) and leaves
 * the hash unchanged, so an unset field and a field set to zero look the same. CalculateSize must
 * count exactly the bytes WriteTo emits, because the library sizes its buffer from the first
 * before calling the second.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pb {

  #region Messages
  /// <summary>
  /// Holds ten int32 selectors numbered 1 to 10. Nothing here decides which of them the receiver
  /// reads, and any selector left at zero costs no bytes on the wire. The debugger shows the JSON
  /// text from ToString instead of the type name.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class C2GSStartBattleMsg : pb::IMessage<C2GSStartBattleMsg>
      , pb::IDeepCloneable<C2GSStartBattleMsg> {

    /// <summary>
    /// One shared parser per type. Its factory creates an empty message, which parsing then fills
    /// through MergeFrom(CodedInputStream), so a parsed message starts from all zeros.
    /// </summary>
    private static readonly pb::MessageParser<C2GSStartBattleMsg> _parser = new pb::MessageParser<C2GSStartBattleMsg>(() => new C2GSStartBattleMsg());
    /// <summary>
    /// Static entry point for decoding, for example Parser.ParseFrom(bytes). It always returns the
    /// same parser instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<C2GSStartBattleMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes this message's descriptor by its position in the shared file descriptor's list, so
      // the index must match where the message sits there. JsonFormatter and other
      // reflection-based code read field names and numbers from it.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[61]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Sends the interface's instance property to the static descriptor, so code that holds only
      // an IMessage reaches the same object.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSStartBattleMsg() {
    }

    /// <summary>
    /// Copy constructor behind Clone. Every field is an int, so assigning the backing fields gives
    /// a fully independent copy that shares no state with the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSStartBattleMsg(C2GSStartBattleMsg other) : this() {
      stageID_ = other.stageID_;
      battleType_ = other.battleType_;
      resourcePointID_ = other.resourcePointID_;
      npcID_ = other.npcID_;
      friendID_ = other.friendID_;
      eventIdx_ = other.eventIdx_;
      challengeID_ = other.challengeID_;
      floor_ = other.floor_;
      wantedID_ = other.wantedID_;
      pitID_ = other.pitID_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSStartBattleMsg Clone() {
      // The clone compares Equal to the source until either one is changed.
      return new C2GSStartBattleMsg(this);
    }

    /// <summary>Field number for the "StageID" field.</summary>
    public const int StageIDFieldNumber = 1;
    /// <summary>
    /// Starts at 0, which is also the proto3 default. A message whose StageID was never set and one
    /// whose StageID was set to 0 serialize the same way.
    /// </summary>
    private int stageID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int StageID {
      get { return stageID_; }
      // Setters take any int, including negatives, and check nothing.
      set {
        stageID_ = value;
      }
    }

    /// <summary>Field number for the "BattleType" field.</summary>
    public const int BattleTypeFieldNumber = 2;
    private int battleType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BattleType {
      get { return battleType_; }
      set {
        battleType_ = value;
      }
    }

    /// <summary>Field number for the "ResourcePointID" field.</summary>
    public const int ResourcePointIDFieldNumber = 3;
    private int resourcePointID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ResourcePointID {
      get { return resourcePointID_; }
      set {
        resourcePointID_ = value;
      }
    }

    /// <summary>Field number for the "NpcID" field.</summary>
    public const int NpcIDFieldNumber = 4;
    private int npcID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NpcID {
      get { return npcID_; }
      set {
        npcID_ = value;
      }
    }

    /// <summary>Field number for the "FriendID" field.</summary>
    public const int FriendIDFieldNumber = 5;
    private int friendID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FriendID {
      get { return friendID_; }
      set {
        friendID_ = value;
      }
    }

    /// <summary>Field number for the "EventIdx" field.</summary>
    public const int EventIdxFieldNumber = 6;
    private int eventIdx_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int EventIdx {
      get { return eventIdx_; }
      set {
        eventIdx_ = value;
      }
    }

    /// <summary>Field number for the "ChallengeID" field.</summary>
    public const int ChallengeIDFieldNumber = 7;
    private int challengeID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ChallengeID {
      get { return challengeID_; }
      set {
        challengeID_ = value;
      }
    }

    /// <summary>Field number for the "Floor" field.</summary>
    public const int FloorFieldNumber = 8;
    private int floor_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Floor {
      get { return floor_; }
      set {
        floor_ = value;
      }
    }

    /// <summary>Field number for the "WantedID" field.</summary>
    public const int WantedIDFieldNumber = 9;
    private int wantedID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int WantedID {
      get { return wantedID_; }
      set {
        wantedID_ = value;
      }
    }

    /// <summary>Field number for the "PitID" field.</summary>
    public const int PitIDFieldNumber = 10;
    private int pitID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PitID {
      get { return pitID_; }
      set {
        pitID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The 'as' cast gives null for any other type, so the typed overload returns false instead
      // of throwing.
      return Equals(other as C2GSStartBattleMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(C2GSStartBattleMsg other) {
      // A null argument is never equal. This also covers a mismatched type passed in through
      // Equals(object).
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares fields in declaration order and stops at the first difference. Two messages built
      // in different ways are equal whenever all ten values match.
      if (StageID != other.StageID) return false;
      if (BattleType != other.BattleType) return false;
      if (ResourcePointID != other.ResourcePointID) return false;
      if (NpcID != other.NpcID) return false;
      if (FriendID != other.FriendID) return false;
      if (EventIdx != other.EventIdx) return false;
      if (ChallengeID != other.ChallengeID) return false;
      if (Floor != other.Floor) return false;
      if (WantedID != other.WantedID) return false;
      if (PitID != other.PitID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in each nonzero field. Int32.GetHashCode returns the value itself,
      // so StageID 5 with BattleType 3 gives 1^5^3 = 7. Skipping zero fields keeps equal messages
      // on equal hashes. Because XOR ignores order, StageID 3 with BattleType 5 also gives 7, and
      // Equals settles such collisions.
      int hash = 1;
      if (StageID != 0) hash ^= StageID.GetHashCode();
      if (BattleType != 0) hash ^= BattleType.GetHashCode();
      if (ResourcePointID != 0) hash ^= ResourcePointID.GetHashCode();
      if (NpcID != 0) hash ^= NpcID.GetHashCode();
      if (FriendID != 0) hash ^= FriendID.GetHashCode();
      if (EventIdx != 0) hash ^= EventIdx.GetHashCode();
      if (ChallengeID != 0) hash ^= ChallengeID.GetHashCode();
      if (Floor != 0) hash ^= Floor.GetHashCode();
      if (WantedID != 0) hash ^= WantedID.GetHashCode();
      if (PitID != 0) hash ^= PitID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Returns the message as JSON text for logs and the debugger. Fields holding zero are left
      // out of that text.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes each field only when it is nonzero, as a one-byte tag followed by a varint. The tag
      // is the field number shifted left three bits with wire type 0, so field 1 gives 8 and field
      // 10 gives 80.
      if (StageID != 0) {
        output.WriteRawTag(8);
        // A negative int32 is sign-extended to 64 bits before varint encoding, so a value such as
        // -1 takes ten bytes.
        output.WriteInt32(StageID);
      }
      if (BattleType != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(BattleType);
      }
      if (ResourcePointID != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(ResourcePointID);
      }
      if (NpcID != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(NpcID);
      }
      if (FriendID != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(FriendID);
      }
      if (EventIdx != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(EventIdx);
      }
      if (ChallengeID != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(ChallengeID);
      }
      if (Floor != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Floor);
      }
      if (WantedID != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(WantedID);
      }
      if (PitID != 0) {
        // Writes fields in number order, 1 through 10. Readers accept any order, so the order
        // matters only when output is compared byte for byte.
        output.WriteRawTag(80);
        output.WriteInt32(PitID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Adds one tag byte plus the varint length for each nonzero field. StageID 300 costs 1 + 2 =
      // 3 bytes, since 300 needs two 7-bit groups. An all-zero message has size 0.
      int size = 0;
      if (StageID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StageID);
      }
      if (BattleType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BattleType);
      }
      if (ResourcePointID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ResourcePointID);
      }
      if (NpcID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NpcID);
      }
      if (FriendID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FriendID);
      }
      if (EventIdx != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(EventIdx);
      }
      if (ChallengeID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ChallengeID);
      }
      if (Floor != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Floor);
      }
      if (WantedID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(WantedID);
      }
      if (PitID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PitID);
      }
      // A size of 0 is valid. In that case no bytes are written, and parsing those zero bytes
      // gives back an all-zero message.
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(C2GSStartBattleMsg other) {
      // A null source is ignored, not rejected.
      if (other == null) {
        return;
      }
      // Copies only nonzero fields. Merging can overwrite a value but can never reset it to 0, so
      // to clear a field, assign 0 directly.
      if (other.StageID != 0) {
        StageID = other.StageID;
      }
      if (other.BattleType != 0) {
        BattleType = other.BattleType;
      }
      if (other.ResourcePointID != 0) {
        ResourcePointID = other.ResourcePointID;
      }
      if (other.NpcID != 0) {
        NpcID = other.NpcID;
      }
      if (other.FriendID != 0) {
        FriendID = other.FriendID;
      }
      if (other.EventIdx != 0) {
        EventIdx = other.EventIdx;
      }
      if (other.ChallengeID != 0) {
        ChallengeID = other.ChallengeID;
      }
      if (other.Floor != 0) {
        Floor = other.Floor;
      }
      if (other.WantedID != 0) {
        WantedID = other.WantedID;
      }
      if (other.PitID != 0) {
        PitID = other.PitID;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of the input or the current length limit. If
      // a field appears twice the later value wins, because each case simply assigns.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown field numbers are skipped without error, so extra fields from a newer sender
            // still parse. So are known numbers sent with another wire type, because these produce
            // a different tag.
            input.SkipLastField();
            break;
          // Tag 8 is field 1 with varint encoding. Each case must match the tag that WriteTo
          // writes for the same field.
          case 8: {
            StageID = input.ReadInt32();
            break;
          }
          case 16: {
            BattleType = input.ReadInt32();
            break;
          }
          case 24: {
            ResourcePointID = input.ReadInt32();
            break;
          }
          case 32: {
            NpcID = input.ReadInt32();
            break;
          }
          case 40: {
            FriendID = input.ReadInt32();
            break;
          }
          case 48: {
            EventIdx = input.ReadInt32();
            break;
          }
          case 56: {
            ChallengeID = input.ReadInt32();
            break;
          }
          case 64: {
            Floor = input.ReadInt32();
            break;
          }
          case 72: {
            WantedID = input.ReadInt32();
            break;
          }
          case 80: {
            PitID = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Reply carrying five int32 fields. Like every field here, a zero ErrorCode sends no byte, so
  /// the receiver reads 0 whether or not the sender assigned it.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class GS2CStartBattleMsg : pb::IMessage<GS2CStartBattleMsg>
      , pb::IDeepCloneable<GS2CStartBattleMsg> {

    private static readonly pb::MessageParser<GS2CStartBattleMsg> _parser = new pb::MessageParser<GS2CStartBattleMsg>(() => new GS2CStartBattleMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GS2CStartBattleMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Uses the slot directly after the request's slot in the same shared descriptor list.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[62]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CStartBattleMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CStartBattleMsg(GS2CStartBattleMsg other) : this() {
      // Copies all five ints, so the clone shares nothing with the original.
      stageID_ = other.stageID_;
      battleID_ = other.battleID_;
      randSeed_ = other.randSeed_;
      npcID_ = other.npcID_;
      errorCode_ = other.errorCode_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CStartBattleMsg Clone() {
      return new GS2CStartBattleMsg(this);
    }

    /// <summary>Field number for the "StageID" field.</summary>
    public const int StageIDFieldNumber = 1;
    private int stageID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int StageID {
      get { return stageID_; }
      set {
        stageID_ = value;
      }
    }

    /// <summary>Field number for the "BattleID" field.</summary>
    public const int BattleIDFieldNumber = 2;
    private int battleID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BattleID {
      get { return battleID_; }
      set {
        battleID_ = value;
      }
    }

    /// <summary>Field number for the "RandSeed" field.</summary>
    public const int RandSeedFieldNumber = 3;
    /// <summary>
    /// A seed of 0 cannot be told apart on the wire from a seed that was never set, since zero
    /// fields are not written.
    /// </summary>
    private int randSeed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RandSeed {
      get { return randSeed_; }
      set {
        randSeed_ = value;
      }
    }

    /// <summary>Field number for the "NpcID" field.</summary>
    public const int NpcIDFieldNumber = 4;
    private int npcID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NpcID {
      get { return npcID_; }
      set {
        npcID_ = value;
      }
    }

    /// <summary>Field number for the "ErrorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 5;
    /// <summary>
    /// Nonzero values are the only ones that reach the wire. Any code that treats 0 as success gets
    /// 0 both from an explicit zero and from a missing field.
    /// </summary>
    private int errorCode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GS2CStartBattleMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GS2CStartBattleMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Same field-by-field comparison as the request, covering all five values.
      if (StageID != other.StageID) return false;
      if (BattleID != other.BattleID) return false;
      if (RandSeed != other.RandSeed) return false;
      if (NpcID != other.NpcID) return false;
      if (ErrorCode != other.ErrorCode) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Same scheme as the request: XOR of the nonzero fields onto 1. For example, BattleID 2 and
      // RandSeed 6 give 1^2^6 = 5.
      int hash = 1;
      if (StageID != 0) hash ^= StageID.GetHashCode();
      if (BattleID != 0) hash ^= BattleID.GetHashCode();
      if (RandSeed != 0) hash ^= RandSeed.GetHashCode();
      if (NpcID != 0) hash ^= NpcID.GetHashCode();
      if (ErrorCode != 0) hash ^= ErrorCode.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes fields in number order, 1 through 5, with tags 8 to 40. Each write must stay
      // matched to the case in MergeFrom(CodedInputStream) that reads it.
      if (StageID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(StageID);
      }
      if (BattleID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(BattleID);
      }
      if (RandSeed != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(RandSeed);
      }
      if (NpcID != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(NpcID);
      }
      if (ErrorCode != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(ErrorCode);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // BattleID 1000 with every other field at zero gives 1 + 2 = 3 bytes, since 1000 needs two
      // varint bytes. ErrorCode adds nothing until it is nonzero.
      int size = 0;
      if (StageID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StageID);
      }
      if (BattleID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BattleID);
      }
      if (RandSeed != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RandSeed);
      }
      if (NpcID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NpcID);
      }
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GS2CStartBattleMsg other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      if (other.StageID != 0) {
        StageID = other.StageID;
      }
      if (other.BattleID != 0) {
        BattleID = other.BattleID;
      }
      if (other.RandSeed != 0) {
        RandSeed = other.RandSeed;
      }
      if (other.NpcID != 0) {
        NpcID = other.NpcID;
      }
      // Merging a reply whose ErrorCode is 0 onto one that holds a nonzero code keeps the old
      // code, because zero sources are skipped.
      if (other.ErrorCode != 0) {
        ErrorCode = other.ErrorCode;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Same loop as the request's parser, but only tags 8 to 40 are recognized. Any other tag,
      // including the request's tags 48 to 80, is skipped.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            StageID = input.ReadInt32();
            break;
          }
          case 16: {
            BattleID = input.ReadInt32();
            break;
          }
          case 24: {
            RandSeed = input.ReadInt32();
            break;
          }
          case 32: {
            NpcID = input.ReadInt32();
            break;
          }
          case 40: {
            ErrorCode = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Report of a finished battle keyed by BattleID, with one bool and five ints in all. AtkerWin is
  /// the only non-integer field among the three messages, and it follows the same zero rule with
  /// false as its default.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class C2GSVerifyBattleMsg : pb::IMessage<C2GSVerifyBattleMsg>
      , pb::IDeepCloneable<C2GSVerifyBattleMsg> {

    private static readonly pb::MessageParser<C2GSVerifyBattleMsg> _parser = new pb::MessageParser<C2GSVerifyBattleMsg>(() => new C2GSVerifyBattleMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<C2GSVerifyBattleMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[63]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSVerifyBattleMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSVerifyBattleMsg(C2GSVerifyBattleMsg other) : this() {
      // Copies the bool and five ints, so the clone is independent of the source.
      battleID_ = other.battleID_;
      atkerWin_ = other.atkerWin_;
      remainQiXuePer_ = other.remainQiXuePer_;
      remainZhenQiPer_ = other.remainZhenQiPer_;
      wave_ = other.wave_;
      battleSecs_ = other.battleSecs_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSVerifyBattleMsg Clone() {
      return new C2GSVerifyBattleMsg(this);
    }

    /// <summary>Field number for the "BattleID" field.</summary>
    public const int BattleIDFieldNumber = 1;
    private int battleID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BattleID {
      get { return battleID_; }
      set {
        battleID_ = value;
      }
    }

    /// <summary>Field number for the "AtkerWin" field.</summary>
    public const int AtkerWinFieldNumber = 2;
    /// <summary>
    /// When AtkerWin is false no byte is sent for it, and the receiver reads false.
    /// </summary>
    private bool atkerWin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool AtkerWin {
      get { return atkerWin_; }
      set {
        atkerWin_ = value;
      }
    }

    /// <summary>Field number for the "RemainQiXuePer" field.</summary>
    public const int RemainQiXuePerFieldNumber = 3;
    /// <summary>
    /// A plain int with no range check. Out-of-range values are sent as they are, and a negative
    /// value costs ten bytes.
    /// </summary>
    private int remainQiXuePer_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RemainQiXuePer {
      get { return remainQiXuePer_; }
      set {
        remainQiXuePer_ = value;
      }
    }

    /// <summary>Field number for the "RemainZhenQiPer" field.</summary>
    public const int RemainZhenQiPerFieldNumber = 4;
    private int remainZhenQiPer_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RemainZhenQiPer {
      get { return remainZhenQiPer_; }
      set {
        remainZhenQiPer_ = value;
      }
    }

    /// <summary>Field number for the "Wave" field.</summary>
    public const int WaveFieldNumber = 5;
    private int wave_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Wave {
      get { return wave_; }
      set {
        wave_ = value;
      }
    }

    /// <summary>Field number for the "BattleSecs" field.</summary>
    public const int BattleSecsFieldNumber = 6;
    /// <summary>
    /// Any int is accepted. A value of 0 is left off the wire like every other zero field.
    /// </summary>
    private int battleSecs_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BattleSecs {
      get { return battleSecs_; }
      set {
        battleSecs_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as C2GSVerifyBattleMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(C2GSVerifyBattleMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The bool is compared directly. Every other field is an int compared by value.
      if (BattleID != other.BattleID) return false;
      if (AtkerWin != other.AtkerWin) return false;
      if (RemainQiXuePer != other.RemainQiXuePer) return false;
      if (RemainZhenQiPer != other.RemainZhenQiPer) return false;
      if (Wave != other.Wave) return false;
      if (BattleSecs != other.BattleSecs) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Bool.GetHashCode is 1 for true. So AtkerWin true with BattleID 4 gives 1^4^1 = 4, while
      // BattleID 4 alone gives 5.
      int hash = 1;
      if (BattleID != 0) hash ^= BattleID.GetHashCode();
      if (AtkerWin != false) hash ^= AtkerWin.GetHashCode();
      if (RemainQiXuePer != 0) hash ^= RemainQiXuePer.GetHashCode();
      if (RemainZhenQiPer != 0) hash ^= RemainZhenQiPer.GetHashCode();
      if (Wave != 0) hash ^= Wave.GetHashCode();
      if (BattleSecs != 0) hash ^= BattleSecs.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // BattleID goes first with tag 8, and the other fields follow in number order up to tag 48.
      if (BattleID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(BattleID);
      }
      // Tag 16 is field 2 with varint encoding. WriteBool writes the single byte 1 for true.
      if (AtkerWin != false) {
        output.WriteRawTag(16);
        output.WriteBool(AtkerWin);
      }
      if (RemainQiXuePer != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(RemainQiXuePer);
      }
      if (RemainZhenQiPer != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(RemainZhenQiPer);
      }
      if (Wave != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Wave);
      }
      if (BattleSecs != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(BattleSecs);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (BattleID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BattleID);
      }
      if (AtkerWin != false) {
        // A true bool always encodes as one byte, so it is counted as a fixed 1 + 1 = 2 without a
        // size helper.
        size += 1 + 1;
      }
      if (RemainQiXuePer != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RemainQiXuePer);
      }
      if (RemainZhenQiPer != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RemainZhenQiPer);
      }
      if (Wave != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Wave);
      }
      if (BattleSecs != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BattleSecs);
      }
      // For example, BattleID 7, AtkerWin true and Wave 3 give (1+1) + (1+1) + (1+1) = 6 bytes.
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(C2GSVerifyBattleMsg other) {
      if (other == null) {
        return;
      }
      if (other.BattleID != 0) {
        BattleID = other.BattleID;
      }
      // Merging can set AtkerWin to true but never back to false.
      if (other.AtkerWin != false) {
        AtkerWin = other.AtkerWin;
      }
      if (other.RemainQiXuePer != 0) {
        RemainQiXuePer = other.RemainQiXuePer;
      }
      if (other.RemainZhenQiPer != 0) {
        RemainZhenQiPer = other.RemainZhenQiPer;
      }
      if (other.Wave != 0) {
        Wave = other.Wave;
      }
      if (other.BattleSecs != 0) {
        BattleSecs = other.BattleSecs;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            BattleID = input.ReadInt32();
            break;
          }
          case 16: {
            // ReadBool treats any nonzero varint as true, so a sender that writes 2 still produces
            // true.
            AtkerWin = input.ReadBool();
            break;
          }
          case 24: {
            RemainQiXuePer = input.ReadInt32();
            break;
          }
          case 32: {
            RemainZhenQiPer = input.ReadInt32();
            break;
          }
          case 40: {
            Wave = input.ReadInt32();
            break;
          }
          case 48: {
            // Tag 48 is field 6. Tags up to 80 that belong to the request messages fall to the
            // default case here and are skipped.
            BattleSecs = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
