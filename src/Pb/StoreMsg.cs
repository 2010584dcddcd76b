/*
 * Defines five protobuf message classes in namespace Pb. Four of them carry two or three int32
 * fields keyed by a resource point ID and a produce ID. GS2CGatherResourceInfoMsg instead carries
 * a repeated list of GatherResourceInfoMsg entries. Each class writes itself with WriteTo, sizes
 * itself with CalculateSize, and is read through its static Parser, which builds an empty instance
 * and fills it through MergeFrom(CodedInputStream). Fields left at zero are skipped on the wire
 * and read back as zero. The list message reads its entries through a static codec built from
 * GatherResourceInfoMsg.Parser, so each nested entry goes through that class's own MergeFrom.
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
  /// Message of two int32 fields: resource point ID as field 1 and produce ID as field 2. A default
  /// instance has both at zero and serializes to zero bytes.
  /// </summary>
  public sealed class C2GSReqGatherResourceMsg : pb::IMessage<C2GSReqGatherResourceMsg> {
    /// <summary>
    /// Shared static parser. Its factory creates a fresh empty instance for each parse, so parsing
    /// never alters an existing message.
    /// </summary>
    private static readonly pb::MessageParser<C2GSReqGatherResourceMsg> _parser = new pb::MessageParser<C2GSReqGatherResourceMsg>(() => new C2GSReqGatherResourceMsg());

    /// <summary>
    /// Field numbers fix the wire tags. A tag is the field number shifted left three bits, ORed
    /// with wire type 0 for varints, so field 1 gives tag 8 and field 2 gives tag 16. If a number
    /// changes, bytes written with the old number land in the skip branch of MergeFrom instead of
    /// this field.
    /// </summary>
    public const int ResourcePointIDFieldNumber = 1;
    private int resourcePointID_;

    public const int ProduceIDFieldNumber = 2;
    private int produceID_;

    /// <summary>
    /// DebuggerNonUserCode makes the debugger step over this member. The empty constructor leaves
    /// every field at zero.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSReqGatherResourceMsg() {
    }

    /// <summary>
    /// Copies both ints by value, so the copy and the source change independently afterwards. Clone
    /// relies on this constructor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSReqGatherResourceMsg(C2GSReqGatherResourceMsg other) : this() {
      resourcePointID_ = other.resourcePointID_;
      produceID_ = other.produceID_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<C2GSReqGatherResourceMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up position 91 in the message type list of NetmsgReflection's file descriptor. That
      // position must be where this message sits in the list, or reflection-based code, such as
      // the JSON formatter used by ToString, would apply another message's field layout.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[91]; }
    }

    /// <summary>
    /// Explicit IMessage implementation, so code holding the message only as IMessage reaches the
    /// same static descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSReqGatherResourceMsg Clone() {
      return new C2GSReqGatherResourceMsg(this);
    }

    /// <summary>
    /// No range check. Any int32, including a negative one, is stored and later serialized.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ResourcePointID {
      get { return resourcePointID_; }
      set {
        resourcePointID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ProduceID {
      get { return produceID_; }
      set {
        produceID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The 'as' cast turns an object of any other type into null, which the typed overload
      // reports as unequal.
      return Equals(other as C2GSReqGatherResourceMsg);
    }

    /// <summary>
    /// After the null and same-instance shortcuts, compares field by field. A parsed message and
    /// one built in code are therefore equal when their values match.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(C2GSReqGatherResourceMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ResourcePointID != other.ResourcePointID) return false;
      if (ProduceID != other.ProduceID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-zero field; an int's hash is its own value.
      // XOR ignores order, so (3, 5) and (5, 3) both give 1 ^ 3 ^ 5 = 7, and only Equals tells
      // them apart.
      int hash = 1;
      if (ResourcePointID != 0) hash ^= ResourcePointID.GetHashCode();
      if (ProduceID != 0) hash ^= ProduceID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text for logs and debugging through the library's diagnostic formatter.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes each non-zero field as its tag byte followed by a varint. ResourcePointID 5 with
      // ProduceID 0 produces the two bytes 8, 5.
      if (ResourcePointID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ResourcePointID);
      }
      if (ProduceID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(ProduceID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must agree byte for byte with WriteTo, because callers size buffers and length prefixes
      // from it. Each present field costs one tag byte plus its varint. A value of 5 costs 2 bytes
      // and 300 costs 3. A negative value costs 11, because int32 negatives are sign-extended to
      // ten varint bytes.
      int size = 0;
      if (ResourcePointID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ResourcePointID);
      }
      if (ProduceID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ProduceID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(C2GSReqGatherResourceMsg other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Copies only the non-zero fields of other, so a zero there cannot clear a value here.
      // Merging (0, 9) into (7, 3) gives (7, 9).
      if (other.ResourcePointID != 0) {
        ResourcePointID = other.ResourcePointID;
      }
      if (other.ProduceID != 0) {
        ProduceID = other.ProduceID;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0 at the end of the input. A field that appears twice keeps
      // its later value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Tags this class does not know are skipped rather than misread. An example is field 2
          // sent length-delimited, which gives tag (2 << 3) | 2 = 18. Skipped data is not kept, so
          // WriteTo does not reproduce it.
          default:
            input.SkipLastField();
            break;
          case 8: {
            ResourcePointID = input.ReadInt32();
            break;
          }
          case 16: {
            ProduceID = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Carries the same two fields plus ErrorCode as field 3. An ErrorCode of zero is never written,
  /// so a reader sees it exactly as it would see an unset one.
  /// </summary>
  public sealed class GS2CReqGatherResourceRetMsg : pb::IMessage<GS2CReqGatherResourceRetMsg> {
    private static readonly pb::MessageParser<GS2CReqGatherResourceRetMsg> _parser = new pb::MessageParser<GS2CReqGatherResourceRetMsg>(() => new GS2CReqGatherResourceRetMsg());

    public const int ResourcePointIDFieldNumber = 1;
    private int resourcePointID_;

    public const int ProduceIDFieldNumber = 2;
    private int produceID_;

    /// <summary>
    /// Field 3 with varint wire type gives tag (3 &lt;&lt; 3) | 0 = 24, the value used in WriteTo
    /// and in the read switch.
    /// </summary>
    public const int ErrorCodeFieldNumber = 3;
    private int errorCode_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CReqGatherResourceRetMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CReqGatherResourceRetMsg(GS2CReqGatherResourceRetMsg other) : this() {
      resourcePointID_ = other.resourcePointID_;
      produceID_ = other.produceID_;
      errorCode_ = other.errorCode_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GS2CReqGatherResourceRetMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 92 in NetmsgReflection's message type list. It must match this message's place
      // there, just as each sibling class uses its own position.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[92]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CReqGatherResourceRetMsg Clone() {
      return new GS2CReqGatherResourceRetMsg(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ResourcePointID {
      get { return resourcePointID_; }
      set {
        resourcePointID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ProduceID {
      get { return produceID_; }
      set {
        produceID_ = value;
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
      return Equals(other as GS2CReqGatherResourceRetMsg);
    }

    /// <summary>
    /// ErrorCode takes part in the comparison, so two replies that differ only in error code are
    /// unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GS2CReqGatherResourceRetMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ResourcePointID != other.ResourcePointID) return false;
      if (ProduceID != other.ProduceID) return false;
      if (ErrorCode != other.ErrorCode) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Same XOR scheme as the other messages, now over three fields. Zero fields leave the hash
      // unchanged, since XOR with 0 is a no-op anyway.
      int hash = 1;
      if (ResourcePointID != 0) hash ^= ResourcePointID.GetHashCode();
      if (ProduceID != 0) hash ^= ProduceID.GetHashCode();
      if (ErrorCode != 0) hash ^= ErrorCode.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields go out in ascending field-number order. Readers do not depend on that order,
      // because MergeFrom dispatches on each tag.
      if (ResourcePointID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ResourcePointID);
      }
      if (ProduceID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(ProduceID);
      }
      if (ErrorCode != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(ErrorCode);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // With all three fields between 1 and 127 the size is 6 bytes. With all three negative it
      // reaches 3 × (1 + 10) = 33 bytes.
      int size = 0;
      if (ResourcePointID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ResourcePointID);
      }
      if (ProduceID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ProduceID);
      }
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GS2CReqGatherResourceRetMsg other) {
      if (other == null) {
        return;
      }
      if (other.ResourcePointID != 0) {
        ResourcePointID = other.ResourcePointID;
      }
      if (other.ProduceID != 0) {
        ProduceID = other.ProduceID;
      }
      // Merging a reply whose ErrorCode is 0 onto one with a non-zero code leaves the old code in
      // place.
      if (other.ErrorCode != 0) {
        ErrorCode = other.ErrorCode;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Same read loop as the request message, with one extra case for tag 24.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            ResourcePointID = input.ReadInt32();
            break;
          }
          case 16: {
            ProduceID = input.ReadInt32();
            break;
          }
          case 24: {
            ErrorCode = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Uses the same two field numbers and int32 encoding as C2GSReqGatherResourceMsg. Bytes written
  /// by either class therefore parse into the other with the same values.
  /// </summary>
  public sealed class GS2CGatherResourceMsg : pb::IMessage<GS2CGatherResourceMsg> {
    private static readonly pb::MessageParser<GS2CGatherResourceMsg> _parser = new pb::MessageParser<GS2CGatherResourceMsg>(() => new GS2CGatherResourceMsg());

    public const int ResourcePointIDFieldNumber = 1;
    private int resourcePointID_;

    public const int ProduceIDFieldNumber = 2;
    private int produceID_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CGatherResourceMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CGatherResourceMsg(GS2CGatherResourceMsg other) : this() {
      // Value copy of both ints, used by Clone.
      resourcePointID_ = other.resourcePointID_;
      produceID_ = other.produceID_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GS2CGatherResourceMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 93 in NetmsgReflection's message type list.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[93]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CGatherResourceMsg Clone() {
      return new GS2CGatherResourceMsg(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ResourcePointID {
      get { return resourcePointID_; }
      set {
        resourcePointID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ProduceID {
      get { return produceID_; }
      set {
        produceID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GS2CGatherResourceMsg);
    }

    /// <summary>
    /// Equality is by value over both fields after the reference shortcuts.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GS2CGatherResourceMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ResourcePointID != other.ResourcePointID) return false;
      if (ProduceID != other.ProduceID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XOR of non-zero field values seeded with 1. Equal messages always hash the same, but equal
      // hashes prove nothing.
      int hash = 1;
      if (ResourcePointID != 0) hash ^= ResourcePointID.GetHashCode();
      if (ProduceID != 0) hash ^= ProduceID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Zero-valued fields produce no bytes, so an all-zero instance writes an empty body.
      if (ResourcePointID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ResourcePointID);
      }
      if (ProduceID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(ProduceID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must mirror WriteTo exactly: one tag byte plus the varint length per non-zero field.
      int size = 0;
      if (ResourcePointID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ResourcePointID);
      }
      if (ProduceID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ProduceID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GS2CGatherResourceMsg other) {
      if (other == null) {
        return;
      }
      // Only non-zero values from other overwrite the fields here.
      if (other.ResourcePointID != 0) {
        ResourcePointID = other.ResourcePointID;
      }
      if (other.ProduceID != 0) {
        ProduceID = other.ProduceID;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until end of input. Tags 8 and 16 fill the two fields, and anything else is skipped.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            ResourcePointID = input.ReadInt32();
            break;
          }
          case 16: {
            ProduceID = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Holds a resource point ID, a produce ID and RemainSecs. It serves as the element type of
  /// GS2CGatherResourceInfoMsg.InfoList, where each entry is written as its own length-prefixed
  /// block.
  /// </summary>
  public sealed class GatherResourceInfoMsg : pb::IMessage<GatherResourceInfoMsg> {
    private static readonly pb::MessageParser<GatherResourceInfoMsg> _parser = new pb::MessageParser<GatherResourceInfoMsg>(() => new GatherResourceInfoMsg());

    public const int ResourcePointIDFieldNumber = 1;
    private int resourcePointID_;

    public const int ProduceIDFieldNumber = 2;
    private int produceID_;

    /// <summary>
    /// Field 3 as a varint, so its tag is 24.
    /// </summary>
    public const int RemainSecsFieldNumber = 3;
    private int remainSecs_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatherResourceInfoMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatherResourceInfoMsg(GatherResourceInfoMsg other) : this() {
      // Copies the three ints. The list message's copy constructor reaches entries through its
      // list's Clone.
      resourcePointID_ = other.resourcePointID_;
      produceID_ = other.produceID_;
      remainSecs_ = other.remainSecs_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GatherResourceInfoMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 94 in NetmsgReflection's message type list.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[94]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatherResourceInfoMsg Clone() {
      return new GatherResourceInfoMsg(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ResourcePointID {
      get { return resourcePointID_; }
      set {
        resourcePointID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ProduceID {
      get { return produceID_; }
      set {
        produceID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RemainSecs {
      get { return remainSecs_; }
      set {
        remainSecs_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GatherResourceInfoMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GatherResourceInfoMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ResourcePointID != other.ResourcePointID) return false;
      if (ProduceID != other.ProduceID) return false;
      // RemainSecs takes part in the comparison. Two entries for the same point and produce ID
      // with different times are therefore unequal, which also affects list equality in
      // GS2CGatherResourceInfoMsg.
      if (RemainSecs != other.RemainSecs) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (ResourcePointID != 0) hash ^= ResourcePointID.GetHashCode();
      if (ProduceID != 0) hash ^= ProduceID.GetHashCode();
      if (RemainSecs != 0) hash ^= RemainSecs.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes fields 1 to 3 in order, each only when non-zero.
      if (ResourcePointID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ResourcePointID);
      }
      if (ProduceID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(ProduceID);
      }
      if (RemainSecs != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(RemainSecs);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // When this entry sits inside InfoList, the value returned here becomes its length prefix.
      // The two must match WriteTo, or the enclosing message would misframe every following entry.
      int size = 0;
      if (ResourcePointID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ResourcePointID);
      }
      if (ProduceID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ProduceID);
      }
      if (RemainSecs != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RemainSecs);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GatherResourceInfoMsg other) {
      if (other == null) {
        return;
      }
      if (other.ResourcePointID != 0) {
        ResourcePointID = other.ResourcePointID;
      }
      if (other.ProduceID != 0) {
        ProduceID = other.ProduceID;
      }
      // A zero RemainSecs in other does not reset the value here. Merging therefore cannot record
      // a countdown that reached zero.
      if (other.RemainSecs != 0) {
        RemainSecs = other.RemainSecs;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Each tag 8, 16 or 24 overwrites its field. When called for a nested entry, the input is
      // limited to that entry's length, so ReadTag returns 0 at its end.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            ResourcePointID = input.ReadInt32();
            break;
          }
          case 16: {
            ProduceID = input.ReadInt32();
            break;
          }
          case 24: {
            RemainSecs = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Wraps a repeated list of GatherResourceInfoMsg as field 1. The list starts empty, is never
  /// null, and an empty list serializes to nothing.
  /// </summary>
  public sealed class GS2CGatherResourceInfoMsg : pb::IMessage<GS2CGatherResourceInfoMsg> {
    private static readonly pb::MessageParser<GS2CGatherResourceInfoMsg> _parser = new pb::MessageParser<GS2CGatherResourceInfoMsg>(() => new GS2CGatherResourceInfoMsg());

    public const int InfoListFieldNumber = 1;
    /// <summary>
    /// Codec for field 1 with tag 10, which is (1 &lt;&lt; 3) | 2 for length-delimited data. It
    /// writes each entry as tag, length and body, and reads entries with
    /// GatherResourceInfoMsg.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pb.GatherResourceInfoMsg> _repeated_infoList_codec
        = pb::FieldCodec.ForMessage(10, global::Pb.GatherResourceInfoMsg.Parser);
    /// <summary>
    /// Readonly reference, exposed only through the InfoList getter, so callers change the contents
    /// in place rather than swapping the list.
    /// </summary>
    private readonly pbc::RepeatedField<global::Pb.GatherResourceInfoMsg> infoList_ = new pbc::RepeatedField<global::Pb.GatherResourceInfoMsg>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CGatherResourceInfoMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CGatherResourceInfoMsg(GS2CGatherResourceInfoMsg other) : this() {
      // A readonly field can still be assigned in a constructor. Clone gives the copy its own
      // list, so adding or removing entries on one side leaves the other list unchanged.
      infoList_ = other.infoList_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GS2CGatherResourceInfoMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 95 in NetmsgReflection's message type list.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[95]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CGatherResourceInfoMsg Clone() {
      return new GS2CGatherResourceInfoMsg(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pb.GatherResourceInfoMsg> InfoList {
      get { return infoList_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GS2CGatherResourceInfoMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GS2CGatherResourceInfoMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List equality compares the entries by position, so the same entries in a different order
      // make the messages unequal.
      if(!infoList_.Equals(other.infoList_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The list hash is always XORed in, even for an empty list, because there is no zero check
      // for a repeated field.
      hash ^= infoList_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes one tag-10 block per entry. Even an all-zero entry costs 2 bytes: tag 10 followed
      // by length 0.
      infoList_.WriteTo(output, _repeated_infoList_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // An entry with ResourcePointID 5, ProduceID 2 and RemainSecs 0 has a 4-byte body. Adding
      // its tag and length bytes gives 6 bytes in total.
      size += infoList_.CalculateSize(_repeated_infoList_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GS2CGatherResourceInfoMsg other) {
      if (other == null) {
        return;
      }
      // Appends other's entries after the existing ones without removing duplicates. Merging 3
      // entries into a list of 2 leaves 5.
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
          // Each tag-10 block adds one parsed entry at the end, in the order read. Repeated
          // MergeFrom calls on the same instance accumulate entries rather than replacing them.
          case 10: {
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
