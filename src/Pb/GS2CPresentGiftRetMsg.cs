/*
 * Carries four 32-bit integers, FriendID, ItemID, Count and ErrorCode, as protobuf fields 1 to 4,
 * and implements the Google.Protobuf message contract for them. Parser supplies empty instances,
 * and MergeFrom(CodedInputStream) fills them. WriteTo and CalculateSize emit the fields in number
 * order and skip any that hold zero, so a zero ErrorCode or Count cannot be told apart from one
 * never set. Equals, GetHashCode, Clone and both MergeFrom overloads each handle all four fields,
 * so a new field has to be added to every one of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pb {

  /// <summary>
  /// S->C 赠送礼物结果
  /// </summary>
  public sealed class GS2CPresentGiftRetMsg : pb::IMessage<GS2CPresentGiftRetMsg>
      , pb::IDeepCloneable<GS2CPresentGiftRetMsg> {
    private static readonly pb::MessageParser<GS2CPresentGiftRetMsg> _parser = new pb::MessageParser<GS2CPresentGiftRetMsg>(() => new GS2CPresentGiftRetMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GS2CPresentGiftRetMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 112 has to point at this type's entry in the file descriptor's list of message
      // types.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[112]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CPresentGiftRetMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CPresentGiftRetMsg(GS2CPresentGiftRetMsg other) : this() {
      friendID_ = other.friendID_;
      itemID_ = other.itemID_;
      count_ = other.count_;
      errorCode_ = other.errorCode_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CPresentGiftRetMsg Clone() {
      return new GS2CPresentGiftRetMsg(this);
    }

    /// <summary>Field number for the "friendID" field.</summary>
    public const int FriendIDFieldNumber = 1;
    private int friendID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FriendID {
      get { return friendID_; }
      set {
        friendID_ = value;
      }
    }

    /// <summary>Field number for the "itemID" field.</summary>
    public const int ItemIDFieldNumber = 2;
    private int itemID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ItemID {
      get { return itemID_; }
      set {
        itemID_ = value;
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 3;
    private int count_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Field number for the "errorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 4;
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
      return Equals(other as GS2CPresentGiftRetMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GS2CPresentGiftRetMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares field by field, so two messages with every field zero are equal, just as their
      // empty encodings are identical.
      if (FriendID != other.FriendID) return false;
      if (ItemID != other.ItemID) return false;
      if (Count != other.Count) return false;
      if (ErrorCode != other.ErrorCode) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // XORs the nonzero fields into a seed of 1, and an int hashes to its own value. FriendID 2
      // and ItemID 2 give 1 ^ 2 ^ 2 = 1, the same hash as an all-zero message, so collisions
      // happen while Equals still tells such messages apart.
      if (FriendID != 0) hash ^= FriendID.GetHashCode();
      if (ItemID != 0) hash ^= ItemID.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (ErrorCode != 0) hash ^= ErrorCode.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag is the field number shifted left by 3 with varint wire type, giving 8, 16, 24 and
      // 32 for fields 1 to 4.
      if (FriendID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(FriendID);
      }
      if (ItemID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(ItemID);
      }
      if (Count != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Count);
      }
      if (ErrorCode != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(ErrorCode);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Kept in step with WriteTo: one tag byte plus the varint length for each nonzero field.
      // ErrorCode 1 alone costs 2 bytes, and any negative value costs 1 + 10.
      int size = 0;
      if (FriendID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FriendID);
      }
      if (ItemID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ItemID);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GS2CPresentGiftRetMsg other) {
      if (other == null) {
        return;
      }
      // Zero means unset here, so a zero in other never clears a value already held.
      if (other.FriendID != 0) {
        FriendID = other.FriendID;
      }
      if (other.ItemID != 0) {
        ItemID = other.ItemID;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      if (other.ErrorCode != 0) {
        ErrorCode = other.ErrorCode;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of input. A repeated tag overwrites the earlier
      // value, and unrecognised tags are skipped, so input with extra fields still parses.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            FriendID = input.ReadInt32();
            break;
          }
          case 16: {
            ItemID = input.ReadInt32();
            break;
          }
          case 24: {
            Count = input.ReadInt32();
            break;
          }
          case 32: {
            ErrorCode = input.ReadInt32();
            break;
          }
        }
      }
    }

  }
}

#endregion Designer generated code
