/*
 * Defines five protocol buffer message classes for a request and reply exchange: a request with
 * four int fields, a reply with a nested ComposeInfoMsg and an error code, a request with no
 * fields, a reply with three int fields, and a request with a list of ints. Each class writes
 * itself with WriteTo, and CalculateSize must report exactly the byte count WriteTo produces. It
 * is read back through its static Parser, which creates an empty instance and fills it with
 * MergeFrom(CodedInputStream). Int fields equal to zero are never written, so zero and "not set"
 * are the same on the wire and in MergeFrom. Descriptors are looked up by position in
 * NetmsgReflection's message list.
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
  /// Request with four int32 fields numbered 1 to 4, all varint-encoded; each defaults to 0, which
  /// is indistinguishable from absent.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class C2GSFarmingHerbalMsg : pb::IMessage<C2GSFarmingHerbalMsg> {
    /// <summary>
    /// The single shared parser is built with a factory that returns a fresh empty message, so each
    /// parse starts from zero fields before MergeFrom fills it.
    /// </summary>
    private static readonly pb::MessageParser<C2GSFarmingHerbalMsg> _parser = new pb::MessageParser<C2GSFarmingHerbalMsg>(() => new C2GSFarmingHerbalMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public C2GSFarmingHerbalMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public C2GSFarmingHerbalMsg(C2GSFarmingHerbalMsg other) : this() {
      // Copies the backing fields directly; all four are ints, so the copy shares nothing with the
      // source, which is what Clone relies on.
      composeID_ = other.composeID_;
      pos_ = other.pos_;
      itemID_ = other.itemID_;
      itemCount_ = other.itemCount_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<C2GSFarmingHerbalMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Position 169 in NetmsgReflection's message list must be this message's descriptor; if it
      // pointed elsewhere, reflection and ToString would report another message's field names.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[169]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public C2GSFarmingHerbalMsg Clone() {
      return new C2GSFarmingHerbalMsg(this);
    }

    /// <summary>Field number for the "composeID" field.</summary>
    public const int ComposeIDFieldNumber = 1;
    private int composeID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int ComposeID {
      get { return composeID_; }
      set {
        composeID_ = value;
      }
    }

    /// <summary>Field number for the "pos" field.</summary>
    public const int PosFieldNumber = 2;
    private int pos_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int Pos {
      get { return pos_; }
      set {
        pos_ = value;
      }
    }

    /// <summary>Field number for the "itemID" field.</summary>
    public const int ItemIDFieldNumber = 3;
    private int itemID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int ItemID {
      get { return itemID_; }
      set {
        itemID_ = value;
      }
    }

    /// <summary>Field number for the "itemCount" field.</summary>
    public const int ItemCountFieldNumber = 4;
    private int itemCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int ItemCount {
      get { return itemCount_; }
      set {
        itemCount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      // The cast yields null for any other type, and the typed overload turns null into false.
      return Equals(other as C2GSFarmingHerbalMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(C2GSFarmingHerbalMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared by value in declaration order, and the first mismatch returns false.
      if (ComposeID != other.ComposeID) return false;
      if (Pos != other.Pos) return false;
      if (ItemID != other.ItemID) return false;
      if (ItemCount != other.ItemCount) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-zero fields, so messages equal under Equals hash the
      // same. For example, ComposeID 5 with the rest 0 gives 1 ^ 5 = 4. ComposeID 3 with Pos 3
      // cancels back to 1.
      int hash = 1;
      if (ComposeID != 0) hash ^= ComposeID.GetHashCode();
      if (Pos != 0) hash ^= Pos.GetHashCode();
      if (ItemID != 0) hash ^= ItemID.GetHashCode();
      if (ItemCount != 0) hash ^= ItemCount.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Renders the message as JSON through the library's diagnostic formatter, which is meant for
      // logs and not for the wire.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // A field holding 0 is skipped entirely, so an all-zero message serializes to zero bytes,
      // and a reader then sees every field as 0.
      if (ComposeID != 0) {
        // Tag 8 is field 1 shifted left three bits with wire type 0 (varint). Tags 16, 24 and 32
        // below follow the same rule for fields 2, 3 and 4.
        output.WriteRawTag(8);
        output.WriteInt32(ComposeID);
      }
      if (Pos != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Pos);
      }
      if (ItemID != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(ItemID);
      }
      if (ItemCount != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(ItemCount);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (ComposeID != 0) {
        // Each present field costs one tag byte plus its varint length. ItemCount 300 adds 1 + 2 =
        // 3 bytes, and a negative int32 is sign-extended to a 10-byte varint, adding 11. This must
        // track WriteTo, or length prefixes in enclosing messages will be wrong.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ComposeID);
      }
      if (Pos != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pos);
      }
      if (ItemID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ItemID);
      }
      if (ItemCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ItemCount);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(C2GSFarmingHerbalMsg other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-zero values overwrite, so a merge can never reset a field back to 0. To clear a
      // field, assign the property directly.
      if (other.ComposeID != 0) {
        ComposeID = other.ComposeID;
      }
      if (other.Pos != 0) {
        Pos = other.Pos;
      }
      if (other.ItemID != 0) {
        ItemID = other.ItemID;
      }
      if (other.ItemCount != 0) {
        ItemCount = other.ItemCount;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or at the limit of an enclosing length-delimited
      // message, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not listed is skipped and discarded, including field 1 arriving with a
            // non-varint wire type. Nothing keeps these bytes, so writing the message again loses
            // them.
            input.SkipLastField();
            break;
          case 8: {
            // If the same tag appears more than once, each read overwrites the last, so the final
            // occurrence wins.
            ComposeID = input.ReadInt32();
            break;
          }
          case 16: {
            Pos = input.ReadInt32();
            break;
          }
          case 24: {
            ItemID = input.ReadInt32();
            break;
          }
          case 32: {
            ItemCount = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Reply carrying an optional nested ComposeInfoMsg as field 1 (length-delimited) and an int32
  /// error code as field 2.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class GS2CFarmingHerbalRetMsg : pb::IMessage<GS2CFarmingHerbalRetMsg> {
    private static readonly pb::MessageParser<GS2CFarmingHerbalRetMsg> _parser = new pb::MessageParser<GS2CFarmingHerbalRetMsg>(() => new GS2CFarmingHerbalRetMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2CFarmingHerbalRetMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2CFarmingHerbalRetMsg(GS2CFarmingHerbalRetMsg other) : this() {
      // The nested message is copied through its own Clone, so the new reply does not share the
      // Info object with the source; a null Info stays null.
      Info = other.info_ != null ? other.Info.Clone() : null;
      errorCode_ = other.errorCode_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<GS2CFarmingHerbalRetMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[170]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2CFarmingHerbalRetMsg Clone() {
      return new GS2CFarmingHerbalRetMsg(this);
    }

    /// <summary>Field number for the "info" field.</summary>
    public const int InfoFieldNumber = 1;
    /// <summary>
    /// Presence of the nested message is tracked by reference: null means absent, unlike the int
    /// fields, where 0 means absent.
    /// </summary>
    private global::Pb.ComposeInfoMsg info_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Pb.ComposeInfoMsg Info {
      get { return info_; }
      set {
        info_ = value;
      }
    }

    /// <summary>Field number for the "errorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 2;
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
      return Equals(other as GS2CFarmingHerbalRetMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(GS2CFarmingHerbalRetMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and exactly one null as unequal, and otherwise
      // defers to ComposeInfoMsg's own Equals.
      if (!object.Equals(Info, other.Info)) return false;
      if (ErrorCode != other.ErrorCode) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // The hash only includes Info when it is present, matching the null handling in Equals.
      if (info_ != null) hash ^= Info.GetHashCode();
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
        // Tag 10 is field 1 with wire type 2. WriteMessage writes the nested size as a varint and
        // then its bytes. A present but empty Info still costs two bytes, tag and zero length, so
        // its presence survives a round trip.
        output.WriteRawTag(10);
        output.WriteMessage(Info);
      }
      if (ErrorCode != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(ErrorCode);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (info_ != null) {
        // ComputeMessageSize counts the nested length prefix as well as the nested body; the extra
        // 1 is the tag byte.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Info);
      }
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(GS2CFarmingHerbalRetMsg other) {
      if (other == null) {
        return;
      }
      // When the source has an Info, this reply gets its own instance, created empty if needed,
      // and merges into it rather than taking the source's reference.
      if (other.info_ != null) {
        if (info_ == null) {
          info_ = new global::Pb.ComposeInfoMsg();
        }
        Info.MergeFrom(other.Info);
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
            // A repeated field 1 on the wire is merged into the same nested object instead of
            // replacing it, so later occurrences add to earlier ones.
            if (info_ == null) {
              info_ = new global::Pb.ComposeInfoMsg();
            }
            input.ReadMessage(info_);
            break;
          }
          // Tag 16 is field 2 as a varint, the same encoding the writer uses for ErrorCode.
          case 16: {
            ErrorCode = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Request with no fields: it always encodes to zero bytes and carries meaning only through its
  /// type.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class C2GSOpenHerbalGardenGridMsg : pb::IMessage<C2GSOpenHerbalGardenGridMsg> {
    private static readonly pb::MessageParser<C2GSOpenHerbalGardenGridMsg> _parser = new pb::MessageParser<C2GSOpenHerbalGardenGridMsg>(() => new C2GSOpenHerbalGardenGridMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public C2GSOpenHerbalGardenGridMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public C2GSOpenHerbalGardenGridMsg(C2GSOpenHerbalGardenGridMsg other) : this() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<C2GSOpenHerbalGardenGridMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[171]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public C2GSOpenHerbalGardenGridMsg Clone() {
      return new C2GSOpenHerbalGardenGridMsg(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as C2GSOpenHerbalGardenGridMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(C2GSOpenHerbalGardenGridMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // With nothing to compare, any two non-null instances are equal.
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // A constant hash of 1 is consistent with every instance being equal to every other.
      int hash = 1;
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(C2GSOpenHerbalGardenGridMsg other) {
      if (other == null) {
        return;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Every tag falls to the default branch, so parsing accepts input containing any
            // fields but keeps none of them.
            input.SkipLastField();
            break;
        }
      }
    }

  }

  /// <summary>
  /// Reply with three int32 fields numbered 1 to 3, using the same zero-means-absent rule as the
  /// first request.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class GS2COpenHerbalGardenGridRetMsg : pb::IMessage<GS2COpenHerbalGardenGridRetMsg> {
    private static readonly pb::MessageParser<GS2COpenHerbalGardenGridRetMsg> _parser = new pb::MessageParser<GS2COpenHerbalGardenGridRetMsg>(() => new GS2COpenHerbalGardenGridRetMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2COpenHerbalGardenGridRetMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2COpenHerbalGardenGridRetMsg(GS2COpenHerbalGardenGridRetMsg other) : this() {
      // All three fields are ints, so the copy is independent of the source.
      errorCode_ = other.errorCode_;
      gridCount_ = other.gridCount_;
      buyGridCount_ = other.buyGridCount_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<GS2COpenHerbalGardenGridRetMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[172]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GS2COpenHerbalGardenGridRetMsg Clone() {
      return new GS2COpenHerbalGardenGridRetMsg(this);
    }

    /// <summary>Field number for the "errorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 1;
    private int errorCode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    /// <summary>Field number for the "gridCount" field.</summary>
    public const int GridCountFieldNumber = 2;
    private int gridCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int GridCount {
      get { return gridCount_; }
      set {
        gridCount_ = value;
      }
    }

    /// <summary>Field number for the "buyGridCount" field.</summary>
    public const int BuyGridCountFieldNumber = 3;
    private int buyGridCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int BuyGridCount {
      get { return buyGridCount_; }
      set {
        buyGridCount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as GS2COpenHerbalGardenGridRetMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(GS2COpenHerbalGardenGridRetMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ErrorCode != other.ErrorCode) return false;
      if (GridCount != other.GridCount) return false;
      if (BuyGridCount != other.BuyGridCount) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // As in the other messages, zero fields are left out of the XOR so that the hash agrees with
      // Equals.
      if (ErrorCode != 0) hash ^= ErrorCode.GetHashCode();
      if (GridCount != 0) hash ^= GridCount.GetHashCode();
      if (BuyGridCount != 0) hash ^= BuyGridCount.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tags 8, 16 and 24 are fields 1, 2 and 3 as varints. A reply whose three values are all 0
      // writes no bytes.
      if (ErrorCode != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ErrorCode);
      }
      if (GridCount != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(GridCount);
      }
      if (BuyGridCount != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(BuyGridCount);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      if (GridCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GridCount);
      }
      if (BuyGridCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BuyGridCount);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(GS2COpenHerbalGardenGridRetMsg other) {
      if (other == null) {
        return;
      }
      // Because only non-zero values are taken, merging in a reply whose ErrorCode is 0 keeps any
      // non-zero ErrorCode already stored here.
      if (other.ErrorCode != 0) {
        ErrorCode = other.ErrorCode;
      }
      if (other.GridCount != 0) {
        GridCount = other.GridCount;
      }
      if (other.BuyGridCount != 0) {
        BuyGridCount = other.BuyGridCount;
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
            // Parsing reads the same tags WriteTo emits; a later duplicate overwrites an earlier
            // one.
            ErrorCode = input.ReadInt32();
            break;
          }
          case 16: {
            GridCount = input.ReadInt32();
            break;
          }
          case 24: {
            BuyGridCount = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Request carrying a repeated list of int32 values as field 1.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class C2GSAcquireFarmingRewardMsg : pb::IMessage<C2GSAcquireFarmingRewardMsg> {
    private static readonly pb::MessageParser<C2GSAcquireFarmingRewardMsg> _parser = new pb::MessageParser<C2GSAcquireFarmingRewardMsg>(() => new C2GSAcquireFarmingRewardMsg());
    /// <summary>
    /// The codec is built with tag 10 (field 1, wire type 2), so the list is written packed: one
    /// tag, one length, then the varints back to back. For [1, 300] that is tag 10, length 3, one
    /// byte for 1 and two for 300, five bytes in all.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_iDList_codec
        = pb::FieldCodec.ForInt32(10);

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public C2GSAcquireFarmingRewardMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public C2GSAcquireFarmingRewardMsg(C2GSAcquireFarmingRewardMsg other) : this() {
      // Clone gives the copy its own list, so adding to either message's list does not affect the
      // other.
      iDList_ = other.iDList_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<C2GSAcquireFarmingRewardMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[173]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public C2GSAcquireFarmingRewardMsg Clone() {
      return new C2GSAcquireFarmingRewardMsg(this);
    }

    /// <summary>Field number for the "IDList" field.</summary>
    public const int IDListFieldNumber = 1;
    /// <summary>
    /// The list is readonly with no setter, so callers change its contents through Add, Clear and
    /// similar calls on this one instance and cannot swap in another list.
    /// </summary>
    private readonly pbc::RepeatedField<int> iDList_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<int> IDList {
      get { return iDList_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as C2GSAcquireFarmingRewardMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(C2GSAcquireFarmingRewardMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Lists are compared element by element in order, so [1, 2] and [2, 1] are unequal.
      if(!iDList_.Equals(other.iDList_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // The list's hash is always mixed in, even when the list is empty, keeping it consistent
      // with the element-wise Equals.
      hash ^= iDList_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // An empty list writes nothing, so an empty request serializes to zero bytes.
      iDList_.WriteTo(output, _repeated_iDList_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // The codec's size covers the tag, the length prefix and every packed element, matching what
      // WriteTo emits; an empty list adds 0.
      size += iDList_.CalculateSize(_repeated_iDList_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(C2GSAcquireFarmingRewardMsg other) {
      if (other == null) {
        return;
      }
      // Merging appends the source's values rather than replacing them: merging [1, 2] into [3]
      // gives [3, 1, 2], and duplicates are kept.
      iDList_.Add(other.iDList_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          // Both the packed form (tag 10) and the unpacked form (tag 8, one value per tag) are
          // accepted. AddEntriesFrom reads either a whole packed run or a single value, depending
          // on the tag just read, and appends to the existing list each time.
          case 10:
          case 8: {
            iDList_.AddEntriesFrom(input, _repeated_iDList_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
