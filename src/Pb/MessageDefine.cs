/*
 * Defines the arena protocol buffer messages and turns each one to and from bytes. Each class
 * keeps its fields in private backing fields. WriteTo writes only the non-default values,
 * CalculateSize counts exactly those bytes, and MergeFrom(CodedInputStream) reads them back by
 * switching on the wire tag. The static Parser builds an empty instance and fills it through that
 * same MergeFrom, so parsing and merging share one path. Equals, GetHashCode and both merge
 * methods treat zero, the empty string and null as unset, and Descriptor reads a shared reflection
 * list by a fixed index.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Pb {

  /// <summary>
  /// 竞技场战报
  /// </summary>
  public sealed class ChallengeHistoryMsg : pb::IMessage<ChallengeHistoryMsg> {
    /// <summary>
    /// The parser's factory gives every parse a fresh instance with default fields, which MergeFrom
    /// then fills from the stream.
    /// </summary>
    private static readonly pb::MessageParser<ChallengeHistoryMsg> _parser = new pb::MessageParser<ChallengeHistoryMsg>(() => new ChallengeHistoryMsg());

    /// <summary>
    /// DebuggerNonUserCode makes the debugger step over these members rather than into them.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChallengeHistoryMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChallengeHistoryMsg(ChallengeHistoryMsg other) : this() {
      atkerName_ = other.atkerName_;
      deferName_ = other.deferName_;
      newRank_ = other.newRank_;
      oldRank_ = other.oldRank_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ChallengeHistoryMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The fixed index must match this message's position in the reflection descriptor's
      // MessageTypes list; reflection-based code such as ToString's JSON output depends on it.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[133]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChallengeHistoryMsg Clone() {
      return new ChallengeHistoryMsg(this);
    }

    /// <summary>Field number for the "atkerName" field.</summary>
    public const int AtkerNameFieldNumber = 1;
    /// <summary>
    /// Starts as "" rather than null, and the setter refuses null, so the Length checks below never
    /// meet a null string.
    /// </summary>
    private string atkerName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AtkerName {
      get { return atkerName_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps the non-null invariant.
        atkerName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "deferName" field.</summary>
    public const int DeferNameFieldNumber = 2;
    private string deferName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DeferName {
      get { return deferName_; }
      set {
        deferName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "newRank" field.</summary>
    public const int NewRankFieldNumber = 3;
    /// <summary>
    /// Zero is the default and is never written, so on the wire a rank of 0 cannot be told apart
    /// from an absent rank.
    /// </summary>
    private int newRank_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NewRank {
      get { return newRank_; }
      set {
        newRank_ = value;
      }
    }

    /// <summary>Field number for the "oldRank" field.</summary>
    public const int OldRankFieldNumber = 4;
    private int oldRank_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int OldRank {
      get { return oldRank_; }
      set {
        oldRank_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The "as" cast yields null for any other type, so comparing with null or a different type
      // returns false.
      return Equals(other as ChallengeHistoryMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ChallengeHistoryMsg other) {
      // A null argument is never equal, and the same instance is always equal, without comparing
      // fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality here compares character content, not references.
      if (AtkerName != other.AtkerName) return false;
      if (DeferName != other.DeferName) return false;
      if (NewRank != other.NewRank) return false;
      if (OldRank != other.OldRank) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, so two messages that Equals accepts
      // always produce the same hash.
      int hash = 1;
      if (AtkerName.Length != 0) hash ^= AtkerName.GetHashCode();
      if (DeferName.Length != 0) hash ^= DeferName.GetHashCode();
      if (NewRank != 0) hash ^= NewRank.GetHashCode();
      if (OldRank != 0) hash ^= OldRank.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 10 is field 1 shifted left by 3 and ORed with wire type 2 (length-delimited); an empty
      // name is skipped and reads back as "".
      if (AtkerName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(AtkerName);
      }
      if (DeferName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(DeferName);
      }
      // Tag 24 is field 3 with wire type 0 (varint); a zero rank writes nothing.
      if (NewRank != 0) {
        output.WriteRawTag(24);
        // A negative int32 is encoded as a 10-byte varint, so negative ranks cost far more space
        // than small positive ones.
        output.WriteInt32(NewRank);
      }
      if (OldRank != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(OldRank);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo branch for branch; each tag here fits in one byte, hence the "1 +".
      // Example: AtkerName "abc" and NewRank 5 give (1+1+3)+(1+1) = 7 bytes.
      int size = 0;
      if (AtkerName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AtkerName);
      }
      if (DeferName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DeferName);
      }
      if (NewRank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NewRank);
      }
      if (OldRank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OldRank);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ChallengeHistoryMsg other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field back to "" or 0.
      if (other.AtkerName.Length != 0) {
        AtkerName = other.AtkerName;
      }
      if (other.DeferName.Length != 0) {
        DeferName = other.DeferName;
      }
      if (other.NewRank != 0) {
        NewRank = other.NewRank;
      }
      if (other.OldRank != 0) {
        OldRank = other.OldRank;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the limit of an enclosing nested message,
      // which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unknown tags are skipped and dropped, so they are lost if the message is written
          // again; a known field number arriving with another wire type forms a different tag and
          // is skipped too.
          default:
            input.SkipLastField();
            break;
          case 10: {
            // If a field appears more than once in the input, the last value read wins.
            AtkerName = input.ReadString();
            break;
          }
          case 18: {
            DeferName = input.ReadString();
            break;
          }
          case 24: {
            NewRank = input.ReadInt32();
            break;
          }
          case 32: {
            OldRank = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// GS->C -> CS_ARENA_CHALLENGE_HISTORY
  /// </summary>
  public sealed class GS2CArenaChallengeHistoryMsg : pb::IMessage<GS2CArenaChallengeHistoryMsg> {
    /// <summary>
    /// Each parse starts from an empty list, which MergeFrom then fills.
    /// </summary>
    private static readonly pb::MessageParser<GS2CArenaChallengeHistoryMsg> _parser = new pb::MessageParser<GS2CArenaChallengeHistoryMsg>(() => new GS2CArenaChallengeHistoryMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CArenaChallengeHistoryMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CArenaChallengeHistoryMsg(GS2CArenaChallengeHistoryMsg other) : this() {
      // Cloning the repeated field gives the copy its own list with cloned entries, so changes to
      // the copy do not reach the original.
      infoList_ = other.infoList_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GS2CArenaChallengeHistoryMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[134]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CArenaChallengeHistoryMsg Clone() {
      return new GS2CArenaChallengeHistoryMsg(this);
    }

    /// <summary>Field number for the "infoList" field.</summary>
    public const int InfoListFieldNumber = 1;
    /// <summary>
    /// The codec uses tag 10 (field 1, length-delimited), so each entry is written as its own
    /// length-prefixed ChallengeHistoryMsg.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pb.ChallengeHistoryMsg> _repeated_infoList_codec
        = pb::FieldCodec.ForMessage(10, global::Pb.ChallengeHistoryMsg.Parser);
    /// <summary>
    /// The list is readonly and never null; with no setter, callers change its contents in place.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pb.ChallengeHistoryMsg> infoList_ = new pbc::RepeatedField<global::Pb.ChallengeHistoryMsg>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pb.ChallengeHistoryMsg> InfoList {
      get { return infoList_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GS2CArenaChallengeHistoryMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GS2CArenaChallengeHistoryMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The repeated field compares element count and then each entry in order using that entry's
      // Equals.
      if(!infoList_.Equals(other.infoList_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The list's hash is always mixed in, even when the list is empty.
      hash ^= infoList_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes tag, length and body once per entry; an empty list writes nothing.
      infoList_.WriteTo(output, _repeated_infoList_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Example: two entries of 7 bytes each give 2 × (1 + 1 + 7) = 18 bytes.
      size += infoList_.CalculateSize(_repeated_infoList_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GS2CArenaChallengeHistoryMsg other) {
      if (other == null) {
        return;
      }
      // Appends the other message's entries after the existing ones instead of replacing them;
      // duplicates are kept.
      infoList_.Add(other.infoList_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Every tag-10 occurrence adds to the list, so entries may arrive spread across the
            // stream and still collect in arrival order.
            infoList_.AddEntriesFrom(input, _repeated_infoList_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 请求挑战
  /// </summary>
  public sealed class C2GSReqArenaChallengeMsg : pb::IMessage<C2GSReqArenaChallengeMsg> {
    private static readonly pb::MessageParser<C2GSReqArenaChallengeMsg> _parser = new pb::MessageParser<C2GSReqArenaChallengeMsg>(() => new C2GSReqArenaChallengeMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSReqArenaChallengeMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSReqArenaChallengeMsg(C2GSReqArenaChallengeMsg other) : this() {
      // The single field is copied by value.
      targetRank_ = other.targetRank_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<C2GSReqArenaChallengeMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[135]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSReqArenaChallengeMsg Clone() {
      return new C2GSReqArenaChallengeMsg(this);
    }

    /// <summary>Field number for the "targetRank" field.</summary>
    public const int TargetRankFieldNumber = 1;
    /// <summary>
    /// A request for rank 0 writes no bytes at all, so the receiver reads it the same as an empty
    /// message.
    /// </summary>
    private int targetRank_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TargetRank {
      get { return targetRank_; }
      set {
        targetRank_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as C2GSReqArenaChallengeMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(C2GSReqArenaChallengeMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (TargetRank != other.TargetRank) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (TargetRank != 0) hash ^= TargetRank.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (TargetRank != 0) {
        // Tag 8 is field 1 with wire type 0 (varint).
        output.WriteRawTag(8);
        output.WriteInt32(TargetRank);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (TargetRank != 0) {
        // Example: TargetRank 300 needs a 2-byte varint, so the size is 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TargetRank);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(C2GSReqArenaChallengeMsg other) {
      if (other == null) {
        return;
      }
      // A zero TargetRank in the other message leaves this one's value as it was.
      if (other.TargetRank != 0) {
        TargetRank = other.TargetRank;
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
            // A repeated field-1 tag overwrites the rank, so the last one wins.
            TargetRank = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// response-C2GS_REQ_ARENA_CHALLENGE
  /// </summary>
  public sealed class GS2CReqArenaChallengeMsg : pb::IMessage<GS2CReqArenaChallengeMsg> {
    private static readonly pb::MessageParser<GS2CReqArenaChallengeMsg> _parser = new pb::MessageParser<GS2CReqArenaChallengeMsg>(() => new GS2CReqArenaChallengeMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CReqArenaChallengeMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CReqArenaChallengeMsg(GS2CReqArenaChallengeMsg other) : this() {
      // Scalars are copied directly; the player list and the nested hero message are cloned, so
      // the copy owns its own instances and a null hero stays null.
      targetRank_ = other.targetRank_;
      errorCode_ = other.errorCode_;
      playerInfoList_ = other.playerInfoList_.Clone();
      challengeID_ = other.challengeID_;
      TargetHeroInfo = other.targetHeroInfo_ != null ? other.TargetHeroInfo.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GS2CReqArenaChallengeMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[136]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CReqArenaChallengeMsg Clone() {
      return new GS2CReqArenaChallengeMsg(this);
    }

    /// <summary>Field number for the "targetRank" field.</summary>
    public const int TargetRankFieldNumber = 1;
    private int targetRank_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TargetRank {
      get { return targetRank_; }
      set {
        targetRank_ = value;
      }
    }

    /// <summary>Field number for the "errorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 2;
    /// <summary>
    /// Zero is the default and is not written, so an absent field reads back as 0.
    /// </summary>
    private int errorCode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    /// <summary>Field number for the "playerInfoList" field.</summary>
    public const int PlayerInfoListFieldNumber = 3;
    /// <summary>
    /// The codec uses tag 26 (field 3, length-delimited), one length-prefixed ArenaPlayerInfoMsg
    /// per entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pb.ArenaPlayerInfoMsg> _repeated_playerInfoList_codec
        = pb::FieldCodec.ForMessage(26, global::Pb.ArenaPlayerInfoMsg.Parser);
    private readonly pbc::RepeatedField<global::Pb.ArenaPlayerInfoMsg> playerInfoList_ = new pbc::RepeatedField<global::Pb.ArenaPlayerInfoMsg>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pb.ArenaPlayerInfoMsg> PlayerInfoList {
      get { return playerInfoList_; }
    }

    /// <summary>Field number for the "challengeID" field.</summary>
    public const int ChallengeIDFieldNumber = 4;
    private int challengeID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ChallengeID {
      get { return challengeID_; }
      set {
        challengeID_ = value;
      }
    }

    /// <summary>Field number for the "targetHeroInfo" field.</summary>
    public const int TargetHeroInfoFieldNumber = 5;
    /// <summary>
    /// Unlike the scalar fields, this message field has presence: null means absent, and only a
    /// non-null value is written.
    /// </summary>
    private global::Pb.HeroInfoMsg targetHeroInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pb.HeroInfoMsg TargetHeroInfo {
      get { return targetHeroInfo_; }
      set {
        // The setter accepts null, which clears the field, so no exception is thrown here.
        targetHeroInfo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GS2CReqArenaChallengeMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GS2CReqArenaChallengeMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (TargetRank != other.TargetRank) return false;
      if (ErrorCode != other.ErrorCode) return false;
      if(!playerInfoList_.Equals(other.playerInfoList_)) return false;
      if (ChallengeID != other.ChallengeID) return false;
      // object.Equals treats two nulls as equal and one null as unequal before calling the nested
      // message's Equals.
      if (!object.Equals(TargetHeroInfo, other.TargetHeroInfo)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (TargetRank != 0) hash ^= TargetRank.GetHashCode();
      if (ErrorCode != 0) hash ^= ErrorCode.GetHashCode();
      hash ^= playerInfoList_.GetHashCode();
      if (ChallengeID != 0) hash ^= ChallengeID.GetHashCode();
      // The hero's hash is mixed in only when it is present, which matches Equals treating null as
      // absent.
      if (targetHeroInfo_ != null) hash ^= TargetHeroInfo.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (TargetRank != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(TargetRank);
      }
      if (ErrorCode != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(ErrorCode);
      }
      // The list is written between fields 2 and 4, so the output stays in field-number order.
      playerInfoList_.WriteTo(output, _repeated_playerInfoList_codec);
      if (ChallengeID != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(ChallengeID);
      }
      if (targetHeroInfo_ != null) {
        // Tag 42 is field 5 with wire type 2; WriteMessage writes the nested message's length and
        // then its body.
        output.WriteRawTag(42);
        output.WriteMessage(TargetHeroInfo);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (TargetRank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TargetRank);
      }
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      size += playerInfoList_.CalculateSize(_repeated_playerInfoList_codec);
      if (ChallengeID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ChallengeID);
      }
      if (targetHeroInfo_ != null) {
        // The nested size includes its length prefix. Example: a 10-byte hero body counts as 1 + 1
        // + 10 = 12.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TargetHeroInfo);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GS2CReqArenaChallengeMsg other) {
      if (other == null) {
        return;
      }
      if (other.TargetRank != 0) {
        TargetRank = other.TargetRank;
      }
      if (other.ErrorCode != 0) {
        ErrorCode = other.ErrorCode;
      }
      // Player entries are appended, not replaced.
      playerInfoList_.Add(other.playerInfoList_);
      if (other.ChallengeID != 0) {
        ChallengeID = other.ChallengeID;
      }
      // An absent hero in the other message changes nothing. Otherwise an empty hero is created if
      // needed and merged recursively, so hero fields unset in the other message keep their
      // current values.
      if (other.targetHeroInfo_ != null) {
        if (targetHeroInfo_ == null) {
          targetHeroInfo_ = new global::Pb.HeroInfoMsg();
        }
        TargetHeroInfo.MergeFrom(other.TargetHeroInfo);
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
            TargetRank = input.ReadInt32();
            break;
          }
          case 16: {
            ErrorCode = input.ReadInt32();
            break;
          }
          case 26: {
            playerInfoList_.AddEntriesFrom(input, _repeated_playerInfoList_codec);
            break;
          }
          case 32: {
            ChallengeID = input.ReadInt32();
            break;
          }
          case 42: {
            // A repeated field-5 occurrence merges into the existing hero instead of replacing it,
            // so later data layers over earlier data.
            if (targetHeroInfo_ == null) {
              targetHeroInfo_ = new global::Pb.HeroInfoMsg();
            }
            input.ReadMessage(targetHeroInfo_);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 领取竞技场奖励
  /// </summary>
  public sealed class C2GSAcquireArenaDailyRewardMsg : pb::IMessage<C2GSAcquireArenaDailyRewardMsg> {
    /// <summary>
    /// The message has no fields, so the parser only yields empty instances.
    /// </summary>
    private static readonly pb::MessageParser<C2GSAcquireArenaDailyRewardMsg> _parser = new pb::MessageParser<C2GSAcquireArenaDailyRewardMsg>(() => new C2GSAcquireArenaDailyRewardMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSAcquireArenaDailyRewardMsg() {
    }

    /// <summary>
    /// There are no fields to copy, so a clone is just a new empty instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSAcquireArenaDailyRewardMsg(C2GSAcquireArenaDailyRewardMsg other) : this() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<C2GSAcquireArenaDailyRewardMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[137]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSAcquireArenaDailyRewardMsg Clone() {
      return new C2GSAcquireArenaDailyRewardMsg(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as C2GSAcquireArenaDailyRewardMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(C2GSAcquireArenaDailyRewardMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // With no fields to compare, any two non-null instances are equal.
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash is always 1, which matches every instance being equal.
      int hash = 1;
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Nothing is written, so the message is zero bytes on the wire and only its type carries
    /// meaning.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(C2GSAcquireArenaDailyRewardMsg other) {
      // Merging has no effect, whether or not the other message is null.
      if (other == null) {
        return;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Every tag is skipped, so any bytes in the input are consumed and discarded.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
        }
      }
    }
  }

}
