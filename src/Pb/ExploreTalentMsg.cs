/*
 * Defines six protobuf messages that the client and game server encode to and from the proto3
 * binary format: a claim result holding one error code, a pair of claimed explore-reward and
 * progress ID lists, and request/reply pairs carrying a talent point ID and, in replies, an error
 * code. Each class follows the same cycle. Its static parser builds an empty instance and fills it
 * through MergeFrom(CodedInputStream), which reads tags until the input ends. CalculateSize and
 * WriteTo encode the instance back, leaving out scalar fields that equal zero. Each Descriptor
 * getter picks its schema from the shared Netmsg descriptor by index, so each index must match the
 * message's position there.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pb {

  /// <summary>
  ///机器人触发探索进度奖励返回的消息类型
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class GS2CAcquireExploreProgRewardRetMsg : pb::IMessage<GS2CAcquireExploreProgRewardRetMsg> {
    /// <summary>
    /// The factory hands the parser a new empty instance for every parse, so parsed messages never
    /// share field state; ParseFrom then fills that instance through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<GS2CAcquireExploreProgRewardRetMsg> _parser = new pb::MessageParser<GS2CAcquireExploreProgRewardRetMsg>(() => new GS2CAcquireExploreProgRewardRetMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<GS2CAcquireExploreProgRewardRetMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 144 is this message's position in the shared descriptor's message list; if it
      // pointed elsewhere, reflection and ToString would describe the wrong schema.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[144]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2CAcquireExploreProgRewardRetMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2CAcquireExploreProgRewardRetMsg(GS2CAcquireExploreProgRewardRetMsg other) : this() {
      // The message holds a single int, so copying it makes an independent copy.
      errorCode_ = other.errorCode_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2CAcquireExploreProgRewardRetMsg Clone() {
      return new GS2CAcquireExploreProgRewardRetMsg(this);
    }

    /// <summary>Field number for the "errorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 1;
    /// <summary>
    /// Defaults to 0, which proto3 treats as unset: a reply whose code is 0 is encoded as an empty
    /// body, and the receiver cannot tell an explicit 0 from a missing field.
    /// </summary>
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
      return Equals(other as GS2CAcquireExploreProgRewardRetMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(GS2CAcquireExploreProgRewardRetMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality depends only on ErrorCode, so two replies with the same code are equal whatever
      // bytes they were parsed from.
      if (ErrorCode != other.ErrorCode) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Int32 hashes equal the value itself, so ErrorCode 5 gives 1 ^ 5 = 4 and a default instance
      // gives 1; equal messages always hash alike.
      if (ErrorCode != 0) hash ^= ErrorCode.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Produces JSON text meant for logs and debugging, not the binary wire form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is (field 1 << 3) | wire type 0 (varint); the whole write is skipped for 0, so the
      // output can be zero bytes long.
      if (ErrorCode != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ErrorCode);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode != 0) {
        // One tag byte plus the varint: ErrorCode 5 gives 1 + 1 = 2, 300 gives 1 + 2 = 3, and a
        // negative code such as -1 is sign-extended to ten bytes, giving 11. This must agree with
        // WriteTo, because buffers are sized from it.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(GS2CAcquireExploreProgRewardRetMsg other) {
      // A null source leaves this instance unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Only a nonzero code is copied, so merging a message whose code is 0 keeps the current code
      // rather than clearing it.
      if (other.ErrorCode != 0) {
        ErrorCode = other.ErrorCode;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or the current length limit, which ends the
      // loop; if field 1 appears twice, the last value wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags this class does not know are read past and dropped, so they are missing from
            // any later WriteTo.
            input.SkipLastField();
            break;
          case 8: {
            ErrorCode = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  ///探索奖励已领取信息
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class GS2CExploreRewardInfoMsg : pb::IMessage<GS2CExploreRewardInfoMsg> {
    private static readonly pb::MessageParser<GS2CExploreRewardInfoMsg> _parser = new pb::MessageParser<GS2CExploreRewardInfoMsg>(() => new GS2CExploreRewardInfoMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<GS2CExploreRewardInfoMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 145 must be this message's position in the shared descriptor.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[145]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2CExploreRewardInfoMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2CExploreRewardInfoMsg(GS2CExploreRewardInfoMsg other) : this() {
      // Both lists are cloned, so adding to or clearing the copy leaves the source's lists
      // unchanged.
      exploreRewardIDList_ = other.exploreRewardIDList_.Clone();
      progIDList_ = other.progIDList_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2CExploreRewardInfoMsg Clone() {
      return new GS2CExploreRewardInfoMsg(this);
    }

    /// <summary>Field number for the "exploreRewardIDList" field.</summary>
    public const int ExploreRewardIDListFieldNumber = 1;
    /// <summary>
    /// Tag 10 is (field 1 &lt;&lt; 3) | wire type 2, so WriteTo emits this list packed: one tag, a
    /// byte length, then the varints back to back.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_exploreRewardIDList_codec
        = pb::FieldCodec.ForInt32(10);
    /// <summary>
    /// Readonly and never null. With no setter, callers fill the list in place through the getter,
    /// and an empty list is written as nothing.
    /// </summary>
    private readonly pbc::RepeatedField<int> exploreRewardIDList_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<int> ExploreRewardIDList {
      get { return exploreRewardIDList_; }
    }

    /// <summary>Field number for the "progIDList" field.</summary>
    public const int ProgIDListFieldNumber = 2;
    /// <summary>
    /// Tag 18 is (field 2 &lt;&lt; 3) | 2, the packed form for the progress ID list.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_progIDList_codec
        = pb::FieldCodec.ForInt32(18);
    private readonly pbc::RepeatedField<int> progIDList_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<int> ProgIDList {
      get { return progIDList_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as GS2CExploreRewardInfoMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(GS2CExploreRewardInfoMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List equality compares count and elements in order, so the same IDs in a different order
      // make the messages unequal.
      if(!exploreRewardIDList_.Equals(other.exploreRewardIDList_)) return false;
      if(!progIDList_.Equals(other.progIDList_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Each list hash depends on its elements and their order, which keeps hashes consistent with
      // Equals.
      hash ^= exploreRewardIDList_.GetHashCode();
      hash ^= progIDList_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Field 1 is written before field 2. For ExploreRewardIDList {3, 300} the output is tag 10,
      // length 3, then one byte for 3 and two for 300, 5 bytes in all; an empty list writes
      // nothing.
      exploreRewardIDList_.WriteTo(output, _repeated_exploreRewardIDList_codec);
      progIDList_.WriteTo(output, _repeated_progIDList_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // Sums the same packed sizes that WriteTo produces; for the {3, 300} example this adds 5.
      size += exploreRewardIDList_.CalculateSize(_repeated_exploreRewardIDList_codec);
      size += progIDList_.CalculateSize(_repeated_progIDList_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(GS2CExploreRewardInfoMsg other) {
      if (other == null) {
        return;
      }
      // Merging appends instead of replacing, so merging {1, 2} into {2} gives {2, 1, 2};
      // duplicates are kept.
      exploreRewardIDList_.Add(other.exploreRewardIDList_);
      progIDList_.Add(other.progIDList_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          // Accepts both the packed form (10) and the unpacked form (8, one varint per tag) of
          // field 1. AddEntriesFrom appends, so several chunks in any mix are joined in stream
          // order.
          case 10:
          case 8: {
            exploreRewardIDList_.AddEntriesFrom(input, _repeated_exploreRewardIDList_codec);
            break;
          }
          case 18:
          // Same for field 2: 18 is packed and 16 is unpacked, and both add to progIDList_.
          case 16: {
            progIDList_.AddEntriesFrom(input, _repeated_progIDList_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 激活天赋点信息
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class C2GSActiveTalentPointMsg : pb::IMessage<C2GSActiveTalentPointMsg> {
    /// <summary>
    /// Each parse of a talent activation request starts from a new empty instance built by this
    /// factory.
    /// </summary>
    private static readonly pb::MessageParser<C2GSActiveTalentPointMsg> _parser = new pb::MessageParser<C2GSActiveTalentPointMsg>(() => new C2GSActiveTalentPointMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<C2GSActiveTalentPointMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 146 must be this message's position in the shared descriptor.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[146]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public C2GSActiveTalentPointMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public C2GSActiveTalentPointMsg(C2GSActiveTalentPointMsg other) : this() {
      pointID_ = other.pointID_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public C2GSActiveTalentPointMsg Clone() {
      return new C2GSActiveTalentPointMsg(this);
    }

    /// <summary>Field number for the "pointID" field.</summary>
    public const int PointIDFieldNumber = 1;
    /// <summary>
    /// A PointID of 0 is treated as unset, so a request for point 0 is sent as an empty body and
    /// parses back as 0.
    /// </summary>
    private int pointID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int PointID {
      get { return pointID_; }
      set {
        // Any int is stored, including negatives, which are encoded as ten-byte varints.
        pointID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as C2GSActiveTalentPointMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(C2GSActiveTalentPointMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality depends only on PointID.
      if (PointID != other.PointID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (PointID != 0) hash ^= PointID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (PointID != 0) {
        output.WriteRawTag(8);
        // Tag 8 marks field 1 as a varint; the value follows with no length prefix.
        output.WriteInt32(PointID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (PointID != 0) {
        // For example, PointID 1001 needs a two-byte varint, giving 1 + 2 = 3 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PointID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(C2GSActiveTalentPointMsg other) {
      if (other == null) {
        return;
      }
      // A zero PointID in the source does not overwrite the current one.
      if (other.PointID != 0) {
        PointID = other.PointID;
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
            // A repeated field 1 in the stream overwrites the earlier value, so the last one wins.
            PointID = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 激活天赋点消息返回
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class GS2CActiveTalentPointRetMsg : pb::IMessage<GS2CActiveTalentPointRetMsg> {
    private static readonly pb::MessageParser<GS2CActiveTalentPointRetMsg> _parser = new pb::MessageParser<GS2CActiveTalentPointRetMsg>(() => new GS2CActiveTalentPointRetMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<GS2CActiveTalentPointRetMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 147 must be this reply's position in the shared descriptor.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[147]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2CActiveTalentPointRetMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2CActiveTalentPointRetMsg(GS2CActiveTalentPointRetMsg other) : this() {
      // Both scalar fields are copied, so the clone is fully independent.
      pointID_ = other.pointID_;
      errorCode_ = other.errorCode_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2CActiveTalentPointRetMsg Clone() {
      return new GS2CActiveTalentPointRetMsg(this);
    }

    /// <summary>Field number for the "pointID" field.</summary>
    public const int PointIDFieldNumber = 1;
    private int pointID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int PointID {
      get { return pointID_; }
      set {
        pointID_ = value;
      }
    }

    /// <summary>Field number for the "errorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 2;
    /// <summary>
    /// Field 2. A 0 here is never written, so a reply carrying code 0 holds only the point ID on
    /// the wire.
    /// </summary>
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
      return Equals(other as GS2CActiveTalentPointRetMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(GS2CActiveTalentPointRetMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PointID != other.PointID) return false;
      // Both fields must match for the replies to be equal.
      if (ErrorCode != other.ErrorCode) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (PointID != 0) hash ^= PointID.GetHashCode();
      // For PointID 6 and ErrorCode 3: 1 ^ 6 = 7, then 7 ^ 3 = 4. The swapped pair gives the same
      // hash, and Equals tells the two apart.
      if (ErrorCode != 0) hash ^= ErrorCode.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in field-number order, and each is skipped on its own when 0, so a
      // reply with only an error code is just tag 16 and its varint.
      if (PointID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(PointID);
      }
      if (ErrorCode != 0) {
        // Tag 16 is (field 2 << 3) | wire type 0.
        output.WriteRawTag(16);
        output.WriteInt32(ErrorCode);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // PointID 6 and ErrorCode 3 give 2 + 2 = 4 bytes; matching WriteTo's skips keeps the size
      // exact.
      if (PointID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PointID);
      }
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(GS2CActiveTalentPointRetMsg other) {
      if (other == null) {
        return;
      }
      // Each field is merged on its own, and a nonzero source value replaces the current one.
      if (other.PointID != 0) {
        PointID = other.PointID;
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
          case 8: {
            PointID = input.ReadInt32();
            break;
          }
          // Field 2 as a varint; any other tag falls to the default branch and is skipped.
          case 16: {
            ErrorCode = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 升级天赋点信息消息
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class C2GSUplevTalentPointMsg : pb::IMessage<C2GSUplevTalentPointMsg> {
    private static readonly pb::MessageParser<C2GSUplevTalentPointMsg> _parser = new pb::MessageParser<C2GSUplevTalentPointMsg>(() => new C2GSUplevTalentPointMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<C2GSUplevTalentPointMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 148 must be this message's position in the shared descriptor.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[148]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public C2GSUplevTalentPointMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public C2GSUplevTalentPointMsg(C2GSUplevTalentPointMsg other) : this() {
      // Copies the single field, so the clone stands alone.
      pointID_ = other.pointID_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public C2GSUplevTalentPointMsg Clone() {
      return new C2GSUplevTalentPointMsg(this);
    }

    /// <summary>Field number for the "pointID" field.</summary>
    public const int PointIDFieldNumber = 1;
    /// <summary>
    /// On the wire this is the same as the activation request (field 1, tag 8), so the bytes alone
    /// do not tell the two requests apart.
    /// </summary>
    private int pointID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int PointID {
      get { return pointID_; }
      set {
        pointID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as C2GSUplevTalentPointMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(C2GSUplevTalentPointMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality depends only on PointID, as in the activation request.
      if (PointID != other.PointID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // A default instance hashes to 1, since a zero PointID is left out.
      if (PointID != 0) hash ^= PointID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (PointID != 0) {
        // Tag 8 followed by the varint; no bytes at all when PointID is 0.
        output.WriteRawTag(8);
        output.WriteInt32(PointID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // The size is 0 for an unset point, so an empty buffer parses back to PointID 0.
      if (PointID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PointID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(C2GSUplevTalentPointMsg other) {
      if (other == null) {
        return;
      }
      // A zero PointID is not merged, so the current value survives.
      if (other.PointID != 0) {
        PointID = other.PointID;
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
            // The last occurrence of field 1 in the stream wins.
            PointID = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 升级天赋点返回消息
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class GS2CUplevTalentPointRetMsg : pb::IMessage<GS2CUplevTalentPointRetMsg> {
    private static readonly pb::MessageParser<GS2CUplevTalentPointRetMsg> _parser = new pb::MessageParser<GS2CUplevTalentPointRetMsg>(() => new GS2CUplevTalentPointRetMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<GS2CUplevTalentPointRetMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 149 must be this reply's position in the shared descriptor.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[149]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2CUplevTalentPointRetMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2CUplevTalentPointRetMsg(GS2CUplevTalentPointRetMsg other) : this() {
      // Copies both the point ID and the error code.
      pointID_ = other.pointID_;
      errorCode_ = other.errorCode_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2CUplevTalentPointRetMsg Clone() {
      return new GS2CUplevTalentPointRetMsg(this);
    }

    /// <summary>Field number for the "pointID" field.</summary>
    public const int PointIDFieldNumber = 1;
    private int pointID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int PointID {
      get { return pointID_; }
      set {
        pointID_ = value;
      }
    }

    /// <summary>Field number for the "errorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 2;
    /// <summary>
    /// Field 2, the result code for the level-up request. Zero is treated as unset and never sent.
    /// </summary>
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
      return Equals(other as GS2CUplevTalentPointRetMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(GS2CUplevTalentPointRetMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PointID != other.PointID) return false;
      // Both fields must match; a reply that differs only in ErrorCode is unequal.
      if (ErrorCode != other.ErrorCode) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (PointID != 0) hash ^= PointID.GetHashCode();
      // Zero fields leave the hash unchanged, so PointID 0 and ErrorCode 0 give 1.
      if (ErrorCode != 0) hash ^= ErrorCode.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (PointID != 0) {
        // Same layout as the activation reply: tag 8 for the point, then tag 16 for the code.
        output.WriteRawTag(8);
        output.WriteInt32(PointID);
      }
      if (ErrorCode != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(ErrorCode);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // Each present field costs one tag byte plus its varint; an all-zero reply has size 0.
      if (PointID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PointID);
      }
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(GS2CUplevTalentPointRetMsg other) {
      if (other == null) {
        return;
      }
      // Zero values in the source never clear the fields here.
      if (other.PointID != 0) {
        PointID = other.PointID;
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
          // Tag 8 is read as field 1 whether it comes before or after field 2.
          case 8: {
            PointID = input.ReadInt32();
            break;
          }
          case 16: {
            // Tag 16 fills ErrorCode; a later occurrence replaces an earlier one.
            ErrorCode = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
