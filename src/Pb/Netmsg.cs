#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pb {

  #region Messages
  /// <summary>
  /// Carries six int32 amounts plus a Source value. A receiver can tell a sent zero apart from an
  /// omitted field only by the absence of its tag, and both read back as 0.
  /// </summary>
  public sealed class GS2CUpdateMoneyMsg : pb::IMessage<GS2CUpdateMoneyMsg>
  {
    /// <summary>
    /// One parser instance is shared by all callers, and its factory lambda builds a fresh empty
    /// message for each parse, so parses never share state.
    /// </summary>
    private static readonly pb::MessageParser<GS2CUpdateMoneyMsg> _parser = new pb::MessageParser<GS2CUpdateMoneyMsg>(() => new GS2CUpdateMoneyMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GS2CUpdateMoneyMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 83 must match this message's position in the message list of the reflection
      // descriptor. If messages in the schema are reordered without updating this index,
      // Descriptor and ToString will describe the wrong type.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[83]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CUpdateMoneyMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CUpdateMoneyMsg(GS2CUpdateMoneyMsg other) : this() {
      // Every field is an int, so the copy shares no mutable state with the source and later edits
      // to either one do not affect the other.
      diamond_ = other.diamond_;
      silver_ = other.silver_;
      lingWu_ = other.lingWu_;
      xiuWei_ = other.xiuWei_;
      contribution_ = other.contribution_;
      source_ = other.source_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CUpdateMoneyMsg Clone() {
      return new GS2CUpdateMoneyMsg(this);
    }

    /// <summary>Field number for the "Diamond" field.</summary>
    public const int DiamondFieldNumber = 1;
    /// <summary>
    /// Defaults to 0, and 0 also means "not set" throughout serialization, merging and hashing.
    /// </summary>
    private int diamond_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Diamond {
      get { return diamond_; }
      set {
        diamond_ = value;
      }
    }

    /// <summary>Field number for the "Silver" field.</summary>
    public const int SilverFieldNumber = 2;
    private int silver_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Silver {
      get { return silver_; }
      set {
        silver_ = value;
      }
    }

    /// <summary>Field number for the "LingWu" field.</summary>
    public const int LingWuFieldNumber = 3;
    private int lingWu_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LingWu {
      get { return lingWu_; }
      set {
        lingWu_ = value;
      }
    }

    /// <summary>Field number for the "XiuWei" field.</summary>
    public const int XiuWeiFieldNumber = 4;
    private int xiuWei_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int XiuWei {
      get { return xiuWei_; }
      set {
        xiuWei_ = value;
      }
    }

    /// <summary>Field number for the "Contribution" field.</summary>
    public const int ContributionFieldNumber = 5;
    private int contribution_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Contribution {
      get { return contribution_; }
      set {
        contribution_ = value;
      }
    }

    /// <summary>Field number for the "Source" field.</summary>
    public const int SourceFieldNumber = 6;
    private int source_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Source {
      get { return source_; }
      set {
        source_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null argument or an object of another type becomes null through the as cast, and the
      // typed overload then returns false.
      return Equals(other as GS2CUpdateMoneyMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GS2CUpdateMoneyMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared by value one by one. Two messages equal to each other therefore also
      // serialize to the same bytes, because zero fields are skipped identically on both sides.
      if (Diamond != other.Diamond) return false;
      if (Silver != other.Silver) return false;
      if (LingWu != other.LingWu) return false;
      if (XiuWei != other.XiuWei) return false;
      if (Contribution != other.Contribution) return false;
      if (Source != other.Source) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each nonzero field; Int32.GetHashCode is the value itself. For
      // example, Diamond=3 and Silver=3 give 1^3^3=1, the same hash as an empty message. Such
      // collisions are allowed, because equal messages still always hash alike.
      int hash = 1;
      if (Diamond != 0) hash ^= Diamond.GetHashCode();
      if (Silver != 0) hash ^= Silver.GetHashCode();
      if (LingWu != 0) hash ^= LingWu.GetHashCode();
      if (XiuWei != 0) hash ^= XiuWei.GetHashCode();
      if (Contribution != 0) hash ^= Contribution.GetHashCode();
      if (Source != 0) hash ^= Source.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // A field is written only when it is nonzero. An all-zero message therefore writes nothing
      // and serializes to zero bytes.
      if (Diamond != 0) {
        // Tag 8 is (field 1 << 3) | wire type 0 (varint). Each tag in this method follows that
        // rule: 16 is field 2, 24 is field 3, and so on.
        output.WriteRawTag(8);
        output.WriteInt32(Diamond);
      }
      if (Silver != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Silver);
      }
      if (LingWu != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(LingWu);
      }
      if (XiuWei != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(XiuWei);
      }
      if (Contribution != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Contribution);
      }
      if (Source != 0) {
        // 48 = (6 << 3) | 0 marks Source. This byte must stay in step with case 48 in
        // MergeFrom(CodedInputStream) and with the 1-byte tag counted in CalculateSize.
        output.WriteRawTag(48);
        output.WriteInt32(Source);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must add up to exactly the bytes WriteTo emits, and it checks the same nonzero conditions
      // in the same order. A field added to one method and not the other would make
      // length-prefixed framing go wrong.
      int size = 0;
      if (Diamond != 0) {
        // One byte for the tag plus the varint length of the value. For example, Diamond=5 costs
        // 1+1=2 bytes and Diamond=300 costs 1+2=3. A negative int32 is sign-extended to a 10-byte
        // varint, so Diamond=-1 costs 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Diamond);
      }
      if (Silver != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Silver);
      }
      if (LingWu != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LingWu);
      }
      if (XiuWei != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(XiuWei);
      }
      if (Contribution != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Contribution);
      }
      if (Source != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Source);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GS2CUpdateMoneyMsg other) {
      // Merging from null leaves this message unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Only nonzero values overwrite. If this.Diamond is 50 and other.Diamond is 0, the result
      // keeps 50, so a merge can never reset a field back to zero.
      if (other.Diamond != 0) {
        Diamond = other.Diamond;
      }
      if (other.Silver != 0) {
        Silver = other.Silver;
      }
      if (other.LingWu != 0) {
        LingWu = other.LingWu;
      }
      if (other.XiuWei != 0) {
        XiuWei = other.XiuWei;
      }
      if (other.Contribution != 0) {
        Contribution = other.Contribution;
      }
      if (other.Source != 0) {
        Source = other.Source;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Fields may arrive in any
      // order, and each one is applied as soon as its tag is read.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed here, including a known field number sent with another wire type
            // (for example 10, which is field 1 length-delimited), is skipped and discarded. It is
            // not kept for re-serialization.
            input.SkipLastField();
            break;
          case 8: {
            // If tag 8 appears more than once, each read overwrites the last, so the final
            // occurrence wins. A value already set on this instance before the merge is replaced
            // only when the tag is present.
            Diamond = input.ReadInt32();
            break;
          }
          case 16: {
            Silver = input.ReadInt32();
            break;
          }
          case 24: {
            LingWu = input.ReadInt32();
            break;
          }
          case 32: {
            XiuWei = input.ReadInt32();
            break;
          }
          case 40: {
            Contribution = input.ReadInt32();
            break;
          }
          case 48: {
            Source = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Carries a hero identifier, experience, level, four int32 stats and Source. It uses the same
  /// zero-means-unset rules as the money message, over eight fields.
  /// </summary>
  public sealed class GS2CUpdateHeroInfoMsg : pb::IMessage<GS2CUpdateHeroInfoMsg>
  {
    private static readonly pb::MessageParser<GS2CUpdateHeroInfoMsg> _parser = new pb::MessageParser<GS2CUpdateHeroInfoMsg>(() => new GS2CUpdateHeroInfoMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GS2CUpdateHeroInfoMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 84 has to match this message's slot in the reflection descriptor's message list,
      // which is one after the money message.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[84]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CUpdateHeroInfoMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CUpdateHeroInfoMsg(GS2CUpdateHeroInfoMsg other) : this() {
      // Copies all eight int fields. A field added later must also be copied here, or Clone will
      // silently drop it.
      heroID_ = other.heroID_;
      exp_ = other.exp_;
      lev_ = other.lev_;
      liDao_ = other.liDao_;
      neiJin_ = other.neiJin_;
      genGu_ = other.genGu_;
      shenFa_ = other.shenFa_;
      source_ = other.source_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GS2CUpdateHeroInfoMsg Clone() {
      return new GS2CUpdateHeroInfoMsg(this);
    }

    /// <summary>Field number for the "HeroID" field.</summary>
    public const int HeroIDFieldNumber = 1;
    private int heroID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int HeroID {
      get { return heroID_; }
      set {
        heroID_ = value;
      }
    }

    /// <summary>Field number for the "Exp" field.</summary>
    public const int ExpFieldNumber = 2;
    private int exp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Exp {
      get { return exp_; }
      set {
        exp_ = value;
      }
    }

    /// <summary>Field number for the "Lev" field.</summary>
    public const int LevFieldNumber = 3;
    private int lev_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Lev {
      get { return lev_; }
      set {
        lev_ = value;
      }
    }

    /// <summary>Field number for the "LiDao" field.</summary>
    public const int LiDaoFieldNumber = 4;
    private int liDao_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LiDao {
      get { return liDao_; }
      set {
        liDao_ = value;
      }
    }

    /// <summary>Field number for the "NeiJin" field.</summary>
    public const int NeiJinFieldNumber = 5;
    private int neiJin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NeiJin {
      get { return neiJin_; }
      set {
        neiJin_ = value;
      }
    }

    /// <summary>Field number for the "GenGu" field.</summary>
    public const int GenGuFieldNumber = 6;
    private int genGu_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GenGu {
      get { return genGu_; }
      set {
        genGu_ = value;
      }
    }

    /// <summary>Field number for the "ShenFa" field.</summary>
    public const int ShenFaFieldNumber = 7;
    private int shenFa_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ShenFa {
      get { return shenFa_; }
      set {
        shenFa_ = value;
      }
    }

    /// <summary>Field number for the "Source" field.</summary>
    public const int SourceFieldNumber = 8;
    private int source_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Source {
      get { return source_; }
      set {
        source_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GS2CUpdateHeroInfoMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GS2CUpdateHeroInfoMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (HeroID != other.HeroID) return false;
      if (Exp != other.Exp) return false;
      if (Lev != other.Lev) return false;
      if (LiDao != other.LiDao) return false;
      if (NeiJin != other.NeiJin) return false;
      if (GenGu != other.GenGu) return false;
      if (ShenFa != other.ShenFa) return false;
      if (Source != other.Source) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // If HeroID=2 and Lev=2 are the only nonzero fields, the hash is 1^2^2=1. Equal hashes do
      // not imply equal messages, so callers must still use Equals.
      int hash = 1;
      if (HeroID != 0) hash ^= HeroID.GetHashCode();
      if (Exp != 0) hash ^= Exp.GetHashCode();
      if (Lev != 0) hash ^= Lev.GetHashCode();
      if (LiDao != 0) hash ^= LiDao.GetHashCode();
      if (NeiJin != 0) hash ^= NeiJin.GetHashCode();
      if (GenGu != 0) hash ^= GenGu.GetHashCode();
      if (ShenFa != 0) hash ^= ShenFa.GetHashCode();
      if (Source != 0) hash ^= Source.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in ascending field-number order, 1 through 8. A parser does not require
      // this order, but CalculateSize must count the same set of fields.
      if (HeroID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(HeroID);
      }
      if (Exp != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Exp);
      }
      if (Lev != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Lev);
      }
      if (LiDao != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(LiDao);
      }
      if (NeiJin != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(NeiJin);
      }
      if (GenGu != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(GenGu);
      }
      if (ShenFa != 0) {
        // 56 = (7 << 3) | 0 marks ShenFa as a varint.
        output.WriteRawTag(56);
        output.WriteInt32(ShenFa);
      }
      if (Source != 0) {
        // 64 = (8 << 3) | 0 is still below 128, so it stays a single byte. Field numbers 1 to 15
        // all have 1-byte tags, which is why CalculateSize adds exactly 1 for each.
        output.WriteRawTag(64);
        output.WriteInt32(Source);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (HeroID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HeroID);
      }
      if (Exp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Exp);
      }
      if (Lev != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Lev);
      }
      if (LiDao != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LiDao);
      }
      if (NeiJin != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NeiJin);
      }
      if (GenGu != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GenGu);
      }
      if (ShenFa != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ShenFa);
      }
      if (Source != 0) {
        // The constant 1 is correct only while this field's tag fits in one byte. It would need to
        // change if the field number moved to 16 or above.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Source);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GS2CUpdateHeroInfoMsg other) {
      // A null source is ignored. Zero fields in a non-null source are ignored as well, so merging
      // an update that carries only Exp changes only Exp.
      if (other == null) {
        return;
      }
      if (other.HeroID != 0) {
        HeroID = other.HeroID;
      }
      if (other.Exp != 0) {
        Exp = other.Exp;
      }
      if (other.Lev != 0) {
        Lev = other.Lev;
      }
      if (other.LiDao != 0) {
        LiDao = other.LiDao;
      }
      if (other.NeiJin != 0) {
        NeiJin = other.NeiJin;
      }
      if (other.GenGu != 0) {
        GenGu = other.GenGu;
      }
      if (other.ShenFa != 0) {
        ShenFa = other.ShenFa;
      }
      if (other.Source != 0) {
        Source = other.Source;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until the end of input and routes each tag to its field. Unknown field numbers from
      // a newer schema fall to default and are dropped.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            HeroID = input.ReadInt32();
            break;
          }
          case 16: {
            Exp = input.ReadInt32();
            break;
          }
          case 24: {
            Lev = input.ReadInt32();
            break;
          }
          case 32: {
            LiDao = input.ReadInt32();
            break;
          }
          case 40: {
            NeiJin = input.ReadInt32();
            break;
          }
          case 48: {
            GenGu = input.ReadInt32();
            break;
          }
          case 56: {
            ShenFa = input.ReadInt32();
            break;
          }
          case 64: {
            Source = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Holds three int32 values: a stage identifier, a wave and a star count. It uses the same
  /// zero-is-omitted encoding as the two messages above.
  /// </summary>
  public sealed class StageInfoMsg : pb::IMessage<StageInfoMsg>
  {
    private static readonly pb::MessageParser<StageInfoMsg> _parser = new pb::MessageParser<StageInfoMsg>(() => new StageInfoMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<StageInfoMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 85 must match this message's position in the reflection descriptor's message list.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[85]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StageInfoMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StageInfoMsg(StageInfoMsg other) : this() {
      // Copies the three int fields, so the clone is fully independent of the source.
      stageID_ = other.stageID_;
      wave_ = other.wave_;
      star_ = other.star_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StageInfoMsg Clone() {
      return new StageInfoMsg(this);
    }

    /// <summary>Field number for the "StageID" field.</summary>
    public const int StageIDFieldNumber = 1;
    private int stageID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int StageID {
      get { return stageID_; }
      set {
        stageID_ = value;
      }
    }

    /// <summary>Field number for the "Wave" field.</summary>
    public const int WaveFieldNumber = 2;
    private int wave_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Wave {
      get { return wave_; }
      set {
        wave_ = value;
      }
    }

    /// <summary>Field number for the "star" field.</summary>
    public const int StarFieldNumber = 3;
    /// <summary>
    /// The field's schema name is "star" while the property is Star. The wire format uses only
    /// field number 3, so the name affects only reflection and JSON output.
    /// </summary>
    private int star_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Star {
      get { return star_; }
      set {
        star_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as StageInfoMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(StageInfoMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // A stage with Star=0 equals one where Star was never set, because both hold 0.
      if (StageID != other.StageID) return false;
      if (Wave != other.Wave) return false;
      if (Star != other.Star) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // With StageID=4, Wave=1 and Star=0, the hash is 1^4^1=4, and Star contributes nothing.
      int hash = 1;
      if (StageID != 0) hash ^= StageID.GetHashCode();
      if (Wave != 0) hash ^= Wave.GetHashCode();
      if (Star != 0) hash ^= Star.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (StageID != 0) {
        // Tag 8 is field 1 as a varint. A StageID of 0 is not sent, so a receiver reads it as 0
        // whether or not it was meant.
        output.WriteRawTag(8);
        output.WriteInt32(StageID);
      }
      if (Wave != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Wave);
      }
      if (Star != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Star);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (StageID != 0) {
        // For example, StageID=1001, Wave=3 and Star=2 cost (1+2)+(1+1)+(1+1)=7 bytes, since 1001
        // needs a 2-byte varint.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StageID);
      }
      if (Wave != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Wave);
      }
      if (Star != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Star);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(StageInfoMsg other) {
      if (other == null) {
        return;
      }
      // Only nonzero values overwrite existing values, so a merge cannot lower Star from 3 to 0.
      if (other.StageID != 0) {
        StageID = other.StageID;
      }
      if (other.Wave != 0) {
        Wave = other.Wave;
      }
      if (other.Star != 0) {
        Star = other.Star;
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
          // Case labels must use the same tag values that WriteTo writes: 8, 16 and 24 for fields
          // 1, 2 and 3.
          case 8: {
            StageID = input.ReadInt32();
            break;
          }
          case 16: {
            Wave = input.ReadInt32();
            break;
          }
          case 24: {
            // Reads the varint for field 3. A repeated tag 24 overwrites the earlier value.
            Star = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
