/*
 * Describes one friend entry: FriendID, Favor and Lev as int32 fields 1 to 3, plus a repeated
 * int32 FavorGiftIdxList as field 4, wrapped in the Google.Protobuf message contract.
 * GS2CNPCFriendInfoMsg reads and writes these as list elements through the Parser exposed here.
 * The scalars are written only when nonzero, and the list is written packed, while
 * MergeFrom(CodedInputStream) accepts the list packed or unpacked. Merging another instance
 * overwrites nonzero scalars but appends list entries, so the scalars and the list follow
 * different rules.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pb {

  /// <summary>
  /// NPC好友信息
  /// </summary>
  public sealed class NPCFriendInfoMsg : pb::IMessage<NPCFriendInfoMsg>
      , pb::IDeepCloneable<NPCFriendInfoMsg> {
    private static readonly pb::MessageParser<NPCFriendInfoMsg> _parser = new pb::MessageParser<NPCFriendInfoMsg>(() => new NPCFriendInfoMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NPCFriendInfoMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[113]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NPCFriendInfoMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NPCFriendInfoMsg(NPCFriendInfoMsg other) : this() {
      friendID_ = other.friendID_;
      favor_ = other.favor_;
      lev_ = other.lev_;
      // Only the list needs Clone; the three ints are copied by value.
      favorGiftIdxList_ = other.favorGiftIdxList_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NPCFriendInfoMsg Clone() {
      return new NPCFriendInfoMsg(this);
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

    /// <summary>Field number for the "favor" field.</summary>
    public const int FavorFieldNumber = 2;
    private int favor_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Favor {
      get { return favor_; }
      set {
        favor_ = value;
      }
    }

    /// <summary>Field number for the "lev" field.</summary>
    public const int LevFieldNumber = 3;
    private int lev_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Lev {
      get { return lev_; }
      set {
        lev_ = value;
      }
    }

    /// <summary>Field number for the "favorGiftIdxList" field.</summary>
    public const int FavorGiftIdxListFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 with length-delimited wire type (4 &lt;&lt; 3 | 2), which makes the list
    /// packed on output.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_favorGiftIdxList_codec
        = pb::FieldCodec.ForInt32(34);
    private readonly pbc::RepeatedField<int> favorGiftIdxList_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> FavorGiftIdxList {
      get { return favorGiftIdxList_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NPCFriendInfoMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NPCFriendInfoMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (FriendID != other.FriendID) return false;
      if (Favor != other.Favor) return false;
      if (Lev != other.Lev) return false;
      // The list must match entry for entry and in order, so the same gift indices in a different
      // order make the messages unequal.
      if(!favorGiftIdxList_.Equals(other.favorGiftIdxList_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (FriendID != 0) hash ^= FriendID.GetHashCode();
      if (Favor != 0) hash ^= Favor.GetHashCode();
      if (Lev != 0) hash ^= Lev.GetHashCode();
      // The list hash is always mixed in, while the scalars drop out when they are zero.
      hash ^= favorGiftIdxList_.GetHashCode();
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
      if (Favor != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Favor);
      }
      if (Lev != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Lev);
      }
      // An empty list writes nothing; [3, 200] becomes tag 34, length 3, then 3 and the two-byte
      // varint for 200, five bytes in all.
      favorGiftIdxList_.WriteTo(output, _repeated_favorGiftIdxList_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo: FriendID 7, Favor 0, Lev 2 and list [3, 200] give 2 + 0 + 2 + 5 = 9
      // bytes.
      int size = 0;
      if (FriendID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FriendID);
      }
      if (Favor != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Favor);
      }
      if (Lev != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Lev);
      }
      size += favorGiftIdxList_.CalculateSize(_repeated_favorGiftIdxList_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NPCFriendInfoMsg other) {
      if (other == null) {
        return;
      }
      // A zero in other leaves the current scalar alone, so a merge cannot lower Favor or Lev to
      // zero.
      if (other.FriendID != 0) {
        FriendID = other.FriendID;
      }
      if (other.Favor != 0) {
        Favor = other.Favor;
      }
      if (other.Lev != 0) {
        Lev = other.Lev;
      }
      // List entries are appended, so merging the same gift indices twice keeps both copies.
      favorGiftIdxList_.Add(other.favorGiftIdxList_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Stops when ReadTag returns 0 at the end of input; later copies of a scalar field win, and
      // unknown tags are skipped.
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
            Favor = input.ReadInt32();
            break;
          }
          case 24: {
            Lev = input.ReadInt32();
            break;
          }
          // Tag 34 carries a packed run and tag 32 a single unpacked value of field 4; both append
          // to the list.
          case 34:
          case 32: {
            favorGiftIdxList_.AddEntriesFrom(input, _repeated_favorGiftIdxList_codec);
            break;
          }
        }
      }
    }

  }
}

#endregion Designer generated code
