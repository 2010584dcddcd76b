/*
 * Pairs a FriendID (field 1, varint) with a repeated int32 list of event indices (field 2), and
 * implements the Google.Protobuf message contract for them. The list is written packed through a
 * shared codec. MergeFrom(CodedInputStream) accepts the list either packed or as one varint per
 * entry, so either encoding decodes. Callers can edit the list's contents but cannot replace the
 * list itself, and Clone and the copy constructor give the copy a separate list. A zero FriendID
 * and an empty list are both left off the wire.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pb {

  /// <summary>
  /// 推送好友事件
  /// </summary>
  public sealed class FriendEventInfoMsg : pb::IMessage<FriendEventInfoMsg>
      , pb::IDeepCloneable<FriendEventInfoMsg> {
    private static readonly pb::MessageParser<FriendEventInfoMsg> _parser = new pb::MessageParser<FriendEventInfoMsg>(() => new FriendEventInfoMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<FriendEventInfoMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[116]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FriendEventInfoMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FriendEventInfoMsg(FriendEventInfoMsg other) : this() {
      friendID_ = other.friendID_;
      // Cloning the list stops the copy from sharing entries with the source; with a plain
      // assignment, edits to one would show in the other.
      eventIdxList_ = other.eventIdxList_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FriendEventInfoMsg Clone() {
      return new FriendEventInfoMsg(this);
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

    /// <summary>Field number for the "eventIdxList" field.</summary>
    public const int EventIdxListFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with length-delimited wire type (2 &lt;&lt; 3 | 2), so the list goes out
    /// packed: one tag, a byte length, then the varints.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_eventIdxList_codec
        = pb::FieldCodec.ForInt32(18);
    private readonly pbc::RepeatedField<int> eventIdxList_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> EventIdxList {
      get { return eventIdxList_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as FriendEventInfoMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(FriendEventInfoMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (FriendID != other.FriendID) return false;
      // List equality compares entries in order, so [1, 2] and [2, 1] are not equal.
      if(!eventIdxList_.Equals(other.eventIdxList_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (FriendID != 0) hash ^= FriendID.GetHashCode();
      // Unlike FriendID, the list's hash is always mixed in, even when the list is empty.
      hash ^= eventIdxList_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (FriendID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(FriendID);
      }
      // An empty list writes nothing, and [1, 2] becomes the bytes 18, 2, 1, 2.
      eventIdxList_.WriteTo(output, _repeated_eventIdxList_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (FriendID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FriendID);
      }
      // Counts the tag, the length prefix and the packed varints: 4 bytes for [1, 2], and 0 for an
      // empty list.
      size += eventIdxList_.CalculateSize(_repeated_eventIdxList_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(FriendEventInfoMsg other) {
      if (other == null) {
        return;
      }
      if (other.FriendID != 0) {
        FriendID = other.FriendID;
      }
      // Entries from other are appended, not replaced, so merging the same message twice
      // duplicates them.
      eventIdxList_.Add(other.eventIdxList_);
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
            FriendID = input.ReadInt32();
            break;
          }
          // Tag 18 carries a packed run and tag 16 a single unpacked value; AddEntriesFrom handles
          // both forms and appends to the list.
          case 18:
          case 16: {
            eventIdxList_.AddEntriesFrom(input, _repeated_eventIdxList_codec);
            break;
          }
        }
      }
    }

  }
}

#endregion Designer generated code
