/*
 * Carries two 32-bit integers, FriendID and EventIdx, as protobuf fields 1 and 2, and implements
 * the Google.Protobuf message contract for them. Parser supplies empty instances, and
 * MergeFrom(CodedInputStream) fills them from the wire. WriteTo and CalculateSize serialize the
 * message back, and both skip any field that holds zero, so zero and absent look the same. Equals,
 * GetHashCode, Clone and MergeFrom(other) each handle both fields, so a new field has to be added
 * to every one of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pb {

  /// <summary>
  /// C->S 完成好友事件
  /// </summary>
  public sealed class C2GSFinishFriendEventMsg : pb::IMessage<C2GSFinishFriendEventMsg>
      , pb::IDeepCloneable<C2GSFinishFriendEventMsg> {
    /// <summary>
    /// This parser is shared by all callers, and its factory gives it a fresh empty message to
    /// merge each input into.
    /// </summary>
    private static readonly pb::MessageParser<C2GSFinishFriendEventMsg> _parser = new pb::MessageParser<C2GSFinishFriendEventMsg>(() => new C2GSFinishFriendEventMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<C2GSFinishFriendEventMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 115 picks this type's entry from the file descriptor's list of message types, so it
      // has to point at this message; ToString and reflection depend on it.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[115]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSFinishFriendEventMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSFinishFriendEventMsg(C2GSFinishFriendEventMsg other) : this() {
      friendID_ = other.friendID_;
      eventIdx_ = other.eventIdx_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSFinishFriendEventMsg Clone() {
      return new C2GSFinishFriendEventMsg(this);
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

    /// <summary>Field number for the "eventIdx" field.</summary>
    public const int EventIdxFieldNumber = 2;
    private int eventIdx_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int EventIdx {
      get { return eventIdx_; }
      set {
        eventIdx_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as C2GSFinishFriendEventMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(C2GSFinishFriendEventMsg other) {
      // A null argument is never equal, and the reference check only saves the field comparisons.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (FriendID != other.FriendID) return false;
      if (EventIdx != other.EventIdx) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Zero fields are left out so the hash agrees with Equals on default values; for example
      // FriendID 3 and EventIdx 0 give 1 ^ 3 = 2.
      if (FriendID != 0) hash ^= FriendID.GetHashCode();
      if (EventIdx != 0) hash ^= EventIdx.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 with varint wire type (1 << 3 | 0), and tag 16 below is field 2; a zero
      // value writes no bytes at all.
      if (FriendID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(FriendID);
      }
      if (EventIdx != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(EventIdx);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // This has to match WriteTo field for field, since each present field costs one tag byte
      // plus its varint; FriendID 5 and EventIdx 300 give (1+1) + (1+2) = 5 bytes, and a negative
      // value takes ten varint bytes.
      int size = 0;
      if (FriendID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FriendID);
      }
      if (EventIdx != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(EventIdx);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(C2GSFinishFriendEventMsg other) {
      if (other == null) {
        return;
      }
      // Only nonzero values overwrite, so a merge can never reset a field back to zero.
      if (other.FriendID != 0) {
        FriendID = other.FriendID;
      }
      if (other.EventIdx != 0) {
        EventIdx = other.EventIdx;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. If a field appears twice, its
      // last value wins, and unknown tags are skipped rather than rejected.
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
            EventIdx = input.ReadInt32();
            break;
          }
        }
      }
    }

  }
}

#endregion Designer generated code
