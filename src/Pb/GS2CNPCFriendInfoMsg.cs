/*
 * Wraps a list of NPCFriendInfoMsg entries as repeated field 1, and implements the Google.Protobuf
 * message contract for it. Each entry is written as its own length-delimited submessage through a
 * shared codec. MergeFrom(CodedInputStream) parses each entry with NPCFriendInfoMsg.Parser and
 * appends it. The message has no scalar fields, so an empty list serializes to zero bytes, and
 * equality, hashing and merging all come down to the list.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pb {

  /// <summary>
  /// 推送NPCFriend信息
  /// </summary>
  public sealed class GS2CNPCFriendInfoMsg : pb::IMessage<GS2CNPCFriendInfoMsg>
      , pb::IDeepCloneable<GS2CNPCFriendInfoMsg> {
    private static readonly pb::MessageParser<GS2CNPCFriendInfoMsg> _parser = new pb::MessageParser<GS2CNPCFriendInfoMsg>(() => new GS2CNPCFriendInfoMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GS2CNPCFriendInfoMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[114]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CNPCFriendInfoMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CNPCFriendInfoMsg(GS2CNPCFriendInfoMsg other) : this() {
      // Cloning the list gives the copy its own list instead of sharing the source's.
      infoList_ = other.infoList_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CNPCFriendInfoMsg Clone() {
      return new GS2CNPCFriendInfoMsg(this);
    }

    /// <summary>Field number for the "infoList" field.</summary>
    public const int InfoListFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with length-delimited wire type; submessages are not packed, so each entry
    /// carries its own tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::Pb.NPCFriendInfoMsg> _repeated_infoList_codec
        = pb::FieldCodec.ForMessage(10, global::Pb.NPCFriendInfoMsg.Parser);
    private readonly pbc::RepeatedField<global::Pb.NPCFriendInfoMsg> infoList_ = new pbc::RepeatedField<global::Pb.NPCFriendInfoMsg>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Pb.NPCFriendInfoMsg> InfoList {
      get { return infoList_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GS2CNPCFriendInfoMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GS2CNPCFriendInfoMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Entries are compared in order using NPCFriendInfoMsg.Equals.
      if(!infoList_.Equals(other.infoList_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= infoList_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each entry writes tag 10, its size as a varint, then its own fields, so the cost per entry
      // depends on NPCFriendInfoMsg.CalculateSize.
      infoList_.WriteTo(output, _repeated_infoList_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += infoList_.CalculateSize(_repeated_infoList_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GS2CNPCFriendInfoMsg other) {
      if (other == null) {
        return;
      }
      // Appends other's entries after the existing ones; entries with the same FriendID are not
      // combined.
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
          // Tag 10 is the only tag recognised here, and each entry read under it is parsed and
          // appended in stream order.
          case 10: {
            infoList_.AddEntriesFrom(input, _repeated_infoList_codec);
            break;
          }
        }
      }
    }

  }
}

#endregion Designer generated code
