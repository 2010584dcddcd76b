/*
 * Defines four protobuf messages for the pit feature: one pit's summary (ID, level, holder name,
 * portrait and skills), the server's reply listing pits and removed pit IDs, the client's
 * challenge request naming a pit, and the challenge reply carrying the opponent's hero data, the
 * pit ID and an error code. Each class follows the same cycle: WriteTo and CalculateSize encode
 * fields in field-number order and leave out default values, and the stream MergeFrom decodes the
 * wire tags back into fields. The object MergeFrom overlays another instance using the same
 * skip-defaults rule. The reply list nests PitInfoMsg through a message codec, so decoding a reply
 * also drives PitInfoMsg's own stream MergeFrom.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pb {
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed partial class PitInfoMsg : pb::IMessage<PitInfoMsg> {
  /// <summary>
  /// One shared parser builds an empty instance and then runs the stream MergeFrom on it, so
  /// parsing always starts from defaults.
  /// </summary>
  private static readonly pb::MessageParser<PitInfoMsg> _parser = new pb::MessageParser<PitInfoMsg>(() => new PitInfoMsg());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public PitInfoMsg() {
  }

  /// <summary>
  /// Copy constructor: the scalars and strings are assigned directly, and strings are immutable so
  /// sharing them is harmless; only the skill list needs a real copy.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public PitInfoMsg(PitInfoMsg other) : this() {
    pitID_ = other.pitID_;
    lev_ = other.lev_;
    playerName_ = other.playerName_;
    headIcon_ = other.headIcon_;
    // RepeatedField.Clone copies the list and clones each message element, so edits to the copy's
    // skills never reach the source.
    skillList_ = other.skillList_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<PitInfoMsg> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index into the message types of the file descriptor; it must stay in step with the
    // declaration order in the schema, or reflection and JSON output will describe the wrong
    // message.
    get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[225]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public PitInfoMsg Clone() {
    return new PitInfoMsg(this);
  }

  /// <summary>Field number for the "PitID" field.</summary>
  public const int PitIDFieldNumber = 1;
  /// <summary>
  /// Zero is the proto3 default, so a pit ID of 0 is never written and cannot be told apart from an
  /// unset one after decoding.
  /// </summary>
  private int pitID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int PitID {
    get { return pitID_; }
    set {
      pitID_ = value;
    }
  }

  /// <summary>Field number for the "Lev" field.</summary>
  public const int LevFieldNumber = 2;
  private int lev_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int Lev {
    get { return lev_; }
    set {
      lev_ = value;
    }
  }

  /// <summary>Field number for the "PlayerName" field.</summary>
  public const int PlayerNameFieldNumber = 3;
  /// <summary>
  /// Starts empty rather than null, so the Length checks in WriteTo, CalculateSize, GetHashCode and
  /// MergeFrom never meet a null.
  /// </summary>
  private string playerName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string PlayerName {
    get { return playerName_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, which keeps the never-null rule that
      // the Length checks depend on.
      playerName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "HeadIcon" field.</summary>
  public const int HeadIconFieldNumber = 4;
  private string headIcon_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string HeadIcon {
    get { return headIcon_; }
    set {
      headIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "SkillList" field.</summary>
  public const int SkillListFieldNumber = 5;
  /// <summary>
  /// 42 is the full wire tag for field 5 as a length-delimited message: (5 &lt;&lt; 3) | 2 = 42.
  /// The codec writes and expects that tag before every skill entry.
  /// </summary>
  private static readonly pb::FieldCodec<global::Pb.PlayerSkillMsg> _repeated_skillList_codec
      = pb::FieldCodec.ForMessage(42, global::Pb.PlayerSkillMsg.Parser);
  /// <summary>
  /// Readonly with no setter: callers change the skills through Add and Clear on the returned list
  /// and cannot swap the list itself, which keeps the codec-driven write and merge paths pointed at
  /// this instance.
  /// </summary>
  private readonly pbc::RepeatedField<global::Pb.PlayerSkillMsg> skillList_ = new pbc::RepeatedField<global::Pb.PlayerSkillMsg>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<global::Pb.PlayerSkillMsg> SkillList {
    get { return skillList_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as PitInfoMsg);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(PitInfoMsg other) {
    // A null argument is never equal, and the same reference is always equal; after that the
    // fields are compared one by one.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (PitID != other.PitID) return false;
    if (Lev != other.Lev) return false;
    if (PlayerName != other.PlayerName) return false;
    if (HeadIcon != other.HeadIcon) return false;
    // RepeatedField equality compares length and then each element in order, so the same skills in
    // a different order make the messages unequal.
    if(!skillList_.Equals(other.skillList_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // Fields still at their default are left out of the XOR, so equal messages hash the same
    // whether or not a default was ever set explicitly.
    int hash = 1;
    if (PitID != 0) hash ^= PitID.GetHashCode();
    if (Lev != 0) hash ^= Lev.GetHashCode();
    if (PlayerName.Length != 0) hash ^= PlayerName.GetHashCode();
    if (HeadIcon.Length != 0) hash ^= HeadIcon.GetHashCode();
    hash ^= skillList_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // Fields are written in ascending field number, and each scalar goes out as tag then value
    // only when non-zero or non-empty; an all-default message encodes to zero bytes.
    if (PitID != 0) {
      // 8 is (1 << 3) | 0, field 1 as a varint; the decoder's case 8 must match it.
      output.WriteRawTag(8);
      output.WriteInt32(PitID);
    }
    if (Lev != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Lev);
    }
    if (PlayerName.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(PlayerName);
    }
    if (HeadIcon.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(HeadIcon);
    }
    // Each skill is written as its own tag-42 record with a length prefix, and an empty list
    // writes nothing.
    skillList_.WriteTo(output, _repeated_skillList_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (PitID != 0) {
      // One byte for the tag plus the varint length; for example PitID 300 takes 2 varint bytes,
      // so 3 in all. A negative int32 is sign-extended and always costs 10 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(PitID);
    }
    if (Lev != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Lev);
    }
    if (PlayerName.Length != 0) {
      // ComputeStringSize counts the UTF-8 byte length plus its varint prefix, not the character
      // count.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(PlayerName);
    }
    if (HeadIcon.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(HeadIcon);
    }
    // Must cover exactly what WriteTo emits; callers size buffers with it, so the two methods have
    // to change together.
    size += skillList_.CalculateSize(_repeated_skillList_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(PitInfoMsg other) {
    // A null source is a no-op rather than an error.
    if (other == null) {
      return;
    }
    // Only non-default source values overwrite, so merging cannot reset a field back to 0 or to an
    // empty string.
    if (other.PitID != 0) {
      PitID = other.PitID;
    }
    if (other.Lev != 0) {
      Lev = other.Lev;
    }
    if (other.PlayerName.Length != 0) {
      PlayerName = other.PlayerName;
    }
    if (other.HeadIcon.Length != 0) {
      HeadIcon = other.HeadIcon;
    }
    // Skills are appended, not replaced: merging two messages that each hold 2 skills leaves 4,
    // duplicates included.
    skillList_.Add(other.skillList_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the stream or of the current length limit, which ends the
    // loop for a nested message without consuming its parent's bytes.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unknown tags are skipped and their data discarded, so fields added later by the server
          // do not break decoding here.
          input.SkipLastField();
          break;
        case 8: {
          PitID = input.ReadInt32();
          break;
        }
        case 16: {
          Lev = input.ReadInt32();
          break;
        }
        case 26: {
          // A repeated occurrence of a scalar tag overwrites the earlier value, so the last one on
          // the wire wins.
          PlayerName = input.ReadString();
          break;
        }
        case 34: {
          HeadIcon = input.ReadString();
          break;
        }
        case 42: {
          // Each tag-42 record decodes one PlayerSkillMsg and appends it, so skills arrive in wire
          // order.
          skillList_.AddEntriesFrom(input, _repeated_skillList_codec);
          break;
        }
      }
    }
  }

}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed partial class GS2CReqPitInfoRetMsg : pb::IMessage<GS2CReqPitInfoRetMsg> {
  private static readonly pb::MessageParser<GS2CReqPitInfoRetMsg> _parser = new pb::MessageParser<GS2CReqPitInfoRetMsg>(() => new GS2CReqPitInfoRetMsg());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public GS2CReqPitInfoRetMsg() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public GS2CReqPitInfoRetMsg(GS2CReqPitInfoRetMsg other) : this() {
    // Both lists are copied; the info entries are cloned one by one, so the copy owns its
    // PitInfoMsg objects.
    infoList_ = other.infoList_.Clone();
    delPitIDList_ = other.delPitIDList_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<GS2CReqPitInfoRetMsg> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Must match this message's position in the descriptor, which here follows PitInfoMsg.
    get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[226]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public GS2CReqPitInfoRetMsg Clone() {
    return new GS2CReqPitInfoRetMsg(this);
  }

  /// <summary>Field number for the "InfoList" field.</summary>
  public const int InfoListFieldNumber = 1;
  /// <summary>
  /// 10 is (1 &lt;&lt; 3) | 2: each pit summary is a length-delimited record on field 1.
  /// </summary>
  private static readonly pb::FieldCodec<global::Pb.PitInfoMsg> _repeated_infoList_codec
      = pb::FieldCodec.ForMessage(10, global::Pb.PitInfoMsg.Parser);
  private readonly pbc::RepeatedField<global::Pb.PitInfoMsg> infoList_ = new pbc::RepeatedField<global::Pb.PitInfoMsg>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<global::Pb.PitInfoMsg> InfoList {
    get { return infoList_; }
  }

  /// <summary>Field number for the "DelPitIDList" field.</summary>
  public const int DelPitIDListFieldNumber = 2;
  /// <summary>
  /// 18 is (2 &lt;&lt; 3) | 2, so the removed pit IDs are written packed as one length-delimited
  /// block of varints.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_delPitIDList_codec
      = pb::FieldCodec.ForInt32(18);
  private readonly pbc::RepeatedField<int> delPitIDList_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<int> DelPitIDList {
    get { return delPitIDList_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as GS2CReqPitInfoRetMsg);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(GS2CReqPitInfoRetMsg other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Both lists compare in order, so the same pits in a different sequence count as a different
    // message.
    if(!infoList_.Equals(other.infoList_)) return false;
    if(!delPitIDList_.Equals(other.delPitIDList_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    hash ^= infoList_.GetHashCode();
    hash ^= delPitIDList_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // Pit summaries are written before removed IDs, following field order; an empty list writes no
    // bytes at all.
    infoList_.WriteTo(output, _repeated_infoList_codec);
    delPitIDList_.WriteTo(output, _repeated_delPitIDList_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    size += infoList_.CalculateSize(_repeated_infoList_codec);
    size += delPitIDList_.CalculateSize(_repeated_delPitIDList_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(GS2CReqPitInfoRetMsg other) {
    if (other == null) {
      return;
    }
    // Both lists grow by appending, so merging two replies can hold the same pit ID twice in
    // either list.
    infoList_.Add(other.infoList_);
    delPitIDList_.Add(other.delPitIDList_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          infoList_.AddEntriesFrom(input, _repeated_infoList_codec);
          break;
        }
        // Tag 18 is the packed form and 16, (2 << 3) | 0, is the unpacked form of the same field;
        // accepting both lets a peer use either encoding, and AddEntriesFrom tells them apart by
        // the tag it just read.
        case 18:
        case 16: {
          delPitIDList_.AddEntriesFrom(input, _repeated_delPitIDList_codec);
          break;
        }
      }
    }
  }

}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed partial class C2GSPKPitHeroMsg : pb::IMessage<C2GSPKPitHeroMsg> {
  private static readonly pb::MessageParser<C2GSPKPitHeroMsg> _parser = new pb::MessageParser<C2GSPKPitHeroMsg>(() => new C2GSPKPitHeroMsg());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public C2GSPKPitHeroMsg() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public C2GSPKPitHeroMsg(C2GSPKPitHeroMsg other) : this() {
    pitID_ = other.pitID_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<C2GSPKPitHeroMsg> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index into the shared descriptor's message list, just after the reply list message.
    get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[227]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public C2GSPKPitHeroMsg Clone() {
    return new C2GSPKPitHeroMsg(this);
  }

  /// <summary>Field number for the "PitID" field.</summary>
  public const int PitIDFieldNumber = 1;
  private int pitID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int PitID {
    get { return pitID_; }
    set {
      // Any int is accepted, and a PitID of 0 encodes to an empty message.
      pitID_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as C2GSPKPitHeroMsg);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(C2GSPKPitHeroMsg other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (PitID != other.PitID) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    if (PitID != 0) hash ^= PitID.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // With one scalar field, the whole encoding is either nothing or tag 8 followed by a varint.
    if (PitID != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(PitID);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (PitID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(PitID);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(C2GSPKPitHeroMsg other) {
    if (other == null) {
      return;
    }
    // A zero source ID leaves the current ID alone, so merging cannot clear a chosen pit.
    if (other.PitID != 0) {
      PitID = other.PitID;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 8: {
          PitID = input.ReadInt32();
          break;
        }
      }
    }
  }

}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed partial class GS2CPKPitHeroRetMsg : pb::IMessage<GS2CPKPitHeroRetMsg> {
  private static readonly pb::MessageParser<GS2CPKPitHeroRetMsg> _parser = new pb::MessageParser<GS2CPKPitHeroRetMsg>(() => new GS2CPKPitHeroRetMsg());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public GS2CPKPitHeroRetMsg() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public GS2CPKPitHeroRetMsg(GS2CPKPitHeroRetMsg other) : this() {
    // A null Info stays null; otherwise the hero data is cloned, so the copy does not share a
    // mutable HeroInfoMsg with the source.
    Info = other.info_ != null ? other.Info.Clone() : null;
    pitID_ = other.pitID_;
    errorCode_ = other.errorCode_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<GS2CPKPitHeroRetMsg> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[228]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public GS2CPKPitHeroRetMsg Clone() {
    return new GS2CPKPitHeroRetMsg(this);
  }

  /// <summary>Field number for the "Info" field.</summary>
  public const int InfoFieldNumber = 1;
  /// <summary>
  /// Null means the reply carries no hero data; WriteTo then leaves field 1 out, while an empty but
  /// non-null instance is still written as a zero-length record.
  /// </summary>
  private global::Pb.HeroInfoMsg info_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public global::Pb.HeroInfoMsg Info {
    get { return info_; }
    set {
      info_ = value;
    }
  }

  /// <summary>Field number for the "PitID" field.</summary>
  public const int PitIDFieldNumber = 2;
  private int pitID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int PitID {
    get { return pitID_; }
    set {
      pitID_ = value;
    }
  }

  /// <summary>Field number for the "ErrorCode" field.</summary>
  public const int ErrorCodeFieldNumber = 3;
  private int errorCode_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int ErrorCode {
    get { return errorCode_; }
    set {
      errorCode_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as GS2CPKPitHeroRetMsg);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(GS2CPKPitHeroRetMsg other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals treats two nulls as equal and a null against a non-null as unequal, then falls
    // back to HeroInfoMsg's own Equals.
    if (!object.Equals(Info, other.Info)) return false;
    if (PitID != other.PitID) return false;
    if (ErrorCode != other.ErrorCode) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // Skipping a null Info keeps a reply without hero data hashing like a default message on that
    // field.
    if (info_ != null) hash ^= Info.GetHashCode();
    if (PitID != 0) hash ^= PitID.GetHashCode();
    if (ErrorCode != 0) hash ^= ErrorCode.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (info_ != null) {
      // Tag 10 is field 1, length-delimited; WriteMessage writes the nested size first, which is
      // why ComputeMessageSize also counts the length prefix.
      output.WriteRawTag(10);
      output.WriteMessage(Info);
    }
    if (PitID != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(PitID);
    }
    if (ErrorCode != 0) {
      // 24 is (3 << 3) | 0, ErrorCode as a varint; a zero code is never written, so it reads back
      // the same as no code at all.
      output.WriteRawTag(24);
      output.WriteInt32(ErrorCode);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (info_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Info);
    }
    if (PitID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(PitID);
    }
    if (ErrorCode != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(GS2CPKPitHeroRetMsg other) {
    if (other == null) {
      return;
    }
    // The nested hero data is merged field by field into the existing instance, created first if
    // absent, rather than replaced by reference.
    if (other.info_ != null) {
      if (info_ == null) {
        info_ = new global::Pb.HeroInfoMsg();
      }
      Info.MergeFrom(other.Info);
    }
    if (other.PitID != 0) {
      PitID = other.PitID;
    }
    if (other.ErrorCode != 0) {
      ErrorCode = other.ErrorCode;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          // If the tag appears more than once, later records merge into the same HeroInfoMsg
          // instead of replacing it, which is the protobuf rule for repeated singular messages.
          if (info_ == null) {
            info_ = new global::Pb.HeroInfoMsg();
          }
          // ReadMessage reads the length prefix and limits decoding to those bytes, so the nested
          // parse stops at the record's end and this loop carries on with the next field.
          input.ReadMessage(info_);
          break;
        }
        case 16: {
          PitID = input.ReadInt32();
          break;
        }
        case 24: {
          // The value goes in as read; nothing here checks it against known codes.
          ErrorCode = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
