/*
 * Defines four messages about NPC dialog state, each able to size, write and read itself in the
 * protobuf wire format and to be cloned, compared and merged. NpcDialogMsg pairs an int32 NpcID
 * with an int64 DialogGroupMask. C2GSNpcDialogFinishedMsg carries the same two fields under the
 * same numbers, and GS2CNpcDialogFinishedRetMsg adds an int32 ErrorCode as field 3.
 * GS2CNpcDialogMsg wraps a repeated list of NpcDialogMsg entries, which it writes and reads
 * through its own codec and NpcDialogMsg's Parser. Every scalar field equal to 0 is left out of
 * the bytes and reads back as 0.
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
/// Used on its own and as the element type of GS2CNpcDialogMsg.InfoList, so its Parser and wire
/// layout are also what that list's codec relies on.
/// </summary>
public sealed class NpcDialogMsg : pb::IMessage<NpcDialogMsg> {
  private static readonly pb::MessageParser<NpcDialogMsg> _parser = new pb::MessageParser<NpcDialogMsg>(() => new NpcDialogMsg());

  /// <summary>Field number for the "NpcID" field.</summary>
  public const int NpcIDFieldNumber = 1;
  private int npcID_;

  /// <summary>Field number for the "DialogGroupMask" field.</summary>
  public const int DialogGroupMaskFieldNumber = 2;
  /// <summary>
  /// Stored as a 64-bit value and written as a varint of up to 10 bytes; nothing in this type tests
  /// individual bits of it.
  /// </summary>
  private long dialogGroupMask_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NpcDialogMsg() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NpcDialogMsg(NpcDialogMsg other) : this() {
    npcID_ = other.npcID_;
    dialogGroupMask_ = other.dialogGroupMask_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<NpcDialogMsg> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Reads the entry at position 74 of NetmsgReflection.Descriptor.MessageTypes; the next three
    // types use 75 to 77, so each index ties one class to one entry in that list.
    get { return NetmsgReflection.Descriptor.MessageTypes[74]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NpcDialogMsg Clone() {
    return new NpcDialogMsg(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int NpcID {
    get { return npcID_; }
    set {
      npcID_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long DialogGroupMask {
    get { return dialogGroupMask_; }
    set {
      dialogGroupMask_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as NpcDialogMsg);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(NpcDialogMsg other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (NpcID != other.NpcID) return false;
    if (DialogGroupMask != other.DialogGroupMask) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Int64.GetHashCode XORs the lower and upper 32 bits together, so a mask of 1L << 32 hashes to
    // 1, and with NpcID 0 the result is 1 ^ 1 = 0.
    if (NpcID != 0) hash ^= NpcID.GetHashCode();
    if (DialogGroupMask != 0L) hash ^= DialogGroupMask.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (NpcID != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(NpcID);
    }
    if (DialogGroupMask != 0L) {
      output.WriteRawTag(16);
      // Tag 16 is field 2 with the varint wire type; a negative mask is written as ten bytes.
      output.WriteInt64(DialogGroupMask);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (NpcID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(NpcID);
    }
    if (DialogGroupMask != 0L) {
      // A mask of 1 costs 1 + 1 = 2 bytes, a mask with bit 62 set costs 1 + 9 = 10 bytes, and any
      // negative mask costs 1 + 10 = 11 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(DialogGroupMask);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(NpcDialogMsg other) {
    if (other == null) {
      return;
    }
    // Only nonzero values in other overwrite this one, so merging a message whose mask is 0 keeps
    // the current mask instead of clearing it.
    if (other.NpcID != 0) {
      NpcID = other.NpcID;
    }
    if (other.DialogGroupMask != 0L) {
      DialogGroupMask = other.DialogGroupMask;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Loops until ReadTag returns 0 at the end of the input; tags 8 and 16 fill the two fields,
    // and any other tag is skipped and dropped.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 8: {
          NpcID = input.ReadInt32();
          break;
        }
        case 16: {
          DialogGroupMask = input.ReadInt64();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Has the same two fields, numbers and tags as NpcDialogMsg, so bytes written by either type parse
/// as the other; only the C# type and the descriptor entry differ.
/// </summary>
public sealed class C2GSNpcDialogFinishedMsg : pb::IMessage<C2GSNpcDialogFinishedMsg> {
  private static readonly pb::MessageParser<C2GSNpcDialogFinishedMsg> _parser = new pb::MessageParser<C2GSNpcDialogFinishedMsg>(() => new C2GSNpcDialogFinishedMsg());

  /// <summary>Field number for the "NpcID" field.</summary>
  public const int NpcIDFieldNumber = 1;
  private int npcID_;

  /// <summary>Field number for the "DialogGroupMask" field.</summary>
  public const int DialogGroupMaskFieldNumber = 2;
  private long dialogGroupMask_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public C2GSNpcDialogFinishedMsg() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public C2GSNpcDialogFinishedMsg(C2GSNpcDialogFinishedMsg other) : this() {
    npcID_ = other.npcID_;
    dialogGroupMask_ = other.dialogGroupMask_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<C2GSNpcDialogFinishedMsg> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return NetmsgReflection.Descriptor.MessageTypes[75]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public C2GSNpcDialogFinishedMsg Clone() {
    return new C2GSNpcDialogFinishedMsg(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int NpcID {
    get { return npcID_; }
    set {
      npcID_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long DialogGroupMask {
    get { return dialogGroupMask_; }
    set {
      dialogGroupMask_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as C2GSNpcDialogFinishedMsg);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(C2GSNpcDialogFinishedMsg other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (NpcID != other.NpcID) return false;
    if (DialogGroupMask != other.DialogGroupMask) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (NpcID != 0) hash ^= NpcID.GetHashCode();
    if (DialogGroupMask != 0L) hash ^= DialogGroupMask.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Writes NpcID before DialogGroupMask: for NpcID 3 and mask 5 the output is the four bytes 08
    // 03 10 05, matching CalculateSize's 2 + 2.
    if (NpcID != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(NpcID);
    }
    if (DialogGroupMask != 0L) {
      output.WriteRawTag(16);
      output.WriteInt64(DialogGroupMask);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (NpcID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(NpcID);
    }
    if (DialogGroupMask != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(DialogGroupMask);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(C2GSNpcDialogFinishedMsg other) {
    if (other == null) {
      return;
    }
    if (other.NpcID != 0) {
      NpcID = other.NpcID;
    }
    if (other.DialogGroupMask != 0L) {
      DialogGroupMask = other.DialogGroupMask;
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
          NpcID = input.ReadInt32();
          break;
        }
        case 16: {
          DialogGroupMask = input.ReadInt64();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Fields 1 and 2 match the two types above, so their bytes parse here with ErrorCode left at 0,
/// and this type's bytes parse there with ErrorCode skipped.
/// </summary>
public sealed class GS2CNpcDialogFinishedRetMsg : pb::IMessage<GS2CNpcDialogFinishedRetMsg> {
  private static readonly pb::MessageParser<GS2CNpcDialogFinishedRetMsg> _parser = new pb::MessageParser<GS2CNpcDialogFinishedRetMsg>(() => new GS2CNpcDialogFinishedRetMsg());

  /// <summary>Field number for the "NpcID" field.</summary>
  public const int NpcIDFieldNumber = 1;
  private int npcID_;

  /// <summary>Field number for the "DialogGroupMask" field.</summary>
  public const int DialogGroupMaskFieldNumber = 2;
  private long dialogGroupMask_;

  /// <summary>Field number for the "ErrorCode" field.</summary>
  public const int ErrorCodeFieldNumber = 3;
  /// <summary>
  /// An ErrorCode of 0 is never written, so a receiver treats a missing code and 0 the same way.
  /// </summary>
  private int errorCode_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GS2CNpcDialogFinishedRetMsg() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GS2CNpcDialogFinishedRetMsg(GS2CNpcDialogFinishedRetMsg other) : this() {
    npcID_ = other.npcID_;
    dialogGroupMask_ = other.dialogGroupMask_;
    errorCode_ = other.errorCode_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<GS2CNpcDialogFinishedRetMsg> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return NetmsgReflection.Descriptor.MessageTypes[76]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GS2CNpcDialogFinishedRetMsg Clone() {
    return new GS2CNpcDialogFinishedRetMsg(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int NpcID {
    get { return npcID_; }
    set {
      npcID_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long DialogGroupMask {
    get { return dialogGroupMask_; }
    set {
      dialogGroupMask_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ErrorCode {
    get { return errorCode_; }
    set {
      errorCode_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as GS2CNpcDialogFinishedRetMsg);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(GS2CNpcDialogFinishedRetMsg other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (NpcID != other.NpcID) return false;
    if (DialogGroupMask != other.DialogGroupMask) return false;
    if (ErrorCode != other.ErrorCode) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (NpcID != 0) hash ^= NpcID.GetHashCode();
    if (DialogGroupMask != 0L) hash ^= DialogGroupMask.GetHashCode();
    if (ErrorCode != 0) hash ^= ErrorCode.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (NpcID != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(NpcID);
    }
    if (DialogGroupMask != 0L) {
      output.WriteRawTag(16);
      output.WriteInt64(DialogGroupMask);
    }
    if (ErrorCode != 0) {
      // Tag 24 is field 3 with the varint wire type, written last so the fields go out in
      // field-number order.
      output.WriteRawTag(24);
      output.WriteInt32(ErrorCode);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (NpcID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(NpcID);
    }
    if (DialogGroupMask != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(DialogGroupMask);
    }
    if (ErrorCode != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(GS2CNpcDialogFinishedRetMsg other) {
    if (other == null) {
      return;
    }
    if (other.NpcID != 0) {
      NpcID = other.NpcID;
    }
    if (other.DialogGroupMask != 0L) {
      DialogGroupMask = other.DialogGroupMask;
    }
    if (other.ErrorCode != 0) {
      ErrorCode = other.ErrorCode;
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
          NpcID = input.ReadInt32();
          break;
        }
        case 16: {
          DialogGroupMask = input.ReadInt64();
          break;
        }
        case 24: {
          // Whole tags are matched, so field 3 sent with another wire type (for example tag 26)
          // falls to the default branch and is skipped.
          ErrorCode = input.ReadInt32();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Carries a list of NpcDialogMsg entries as repeated field 1; the object keeps one RepeatedField
/// for its whole lifetime, and callers change its contents through InfoList instead of replacing
/// it.
/// </summary>
public sealed class GS2CNpcDialogMsg : pb::IMessage<GS2CNpcDialogMsg> {
  private static readonly pb::MessageParser<GS2CNpcDialogMsg> _parser = new pb::MessageParser<GS2CNpcDialogMsg>(() => new GS2CNpcDialogMsg());

  /// <summary>Field number for the "InfoList" field.</summary>
  public const int InfoListFieldNumber = 1;
  /// <summary>
  /// Tag 10 is field 1 with wire type 2 (length-delimited): each entry goes out as tag, byte length
  /// and then the entry's own bytes, and is read back with NpcDialogMsg.Parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::Pb.NpcDialogMsg> _repeated_infoList_codec
      = pb::FieldCodec.ForMessage(10, global::Pb.NpcDialogMsg.Parser);
  private readonly pbc::RepeatedField<global::Pb.NpcDialogMsg> infoList_ = new pbc::RepeatedField<global::Pb.NpcDialogMsg>();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GS2CNpcDialogMsg() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GS2CNpcDialogMsg(GS2CNpcDialogMsg other) : this() {
    // Gives the copy its own RepeatedField through Clone, so adding to or removing from one list
    // leaves the other unchanged.
    infoList_ = other.infoList_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<GS2CNpcDialogMsg> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return NetmsgReflection.Descriptor.MessageTypes[77]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GS2CNpcDialogMsg Clone() {
    return new GS2CNpcDialogMsg(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Pb.NpcDialogMsg> InfoList {
    // Has no setter; to replace the contents, clear the list and add the new entries.
    get { return infoList_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as GS2CNpcDialogMsg);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(GS2CNpcDialogMsg other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // RepeatedField.Equals compares the two lists element by element in order, so the same entries
    // in a different order are not equal.
    if(!infoList_.Equals(other.infoList_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Mixes in the list hash even when the list is empty, unlike the scalar fields of the other
    // types, which are skipped when 0.
    hash ^= infoList_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // An empty list writes nothing, and every entry is written in list order, including an entry
    // whose fields are all 0, which becomes 0A 00; one entry with NpcID 3 and mask 5 gives 0A 04
    // 08 03 10 05.
    infoList_.WriteTo(output, _repeated_infoList_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    // For that one-entry example the size is 6: one tag byte, one length byte and the entry's four
    // bytes.
    size += infoList_.CalculateSize(_repeated_infoList_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(GS2CNpcDialogMsg other) {
    if (other == null) {
      return;
    }
    // Appends other's entries after the current ones instead of replacing them, so merging the
    // same message twice leaves each entry in the list twice.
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
          // Each tag 10 adds one entry, and entries are appended in the order read, so the list
          // keeps the sender's order even when entries are spread through the stream.
          infoList_.AddEntriesFrom(input, _repeated_infoList_codec);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
