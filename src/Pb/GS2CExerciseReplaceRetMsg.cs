/*
 * Holds one reply made of six int32 values and converts it to and from the protobuf wire format.
 * Sending goes through CalculateSize and WriteTo, which walk the fields in field-number order and
 * leave out every field equal to 0. Receiving goes through the static Parser, which creates an
 * empty instance and fills it with MergeFrom(CodedInputStream). Clone, Equals and GetHashCode work
 * on the same six values, so a message read back from its own bytes equals the one written.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pb {

#region Messages
public sealed class GS2CExerciseReplaceRetMsg : pb::IMessage<GS2CExerciseReplaceRetMsg> {
  /// <summary>
  /// Shared by all callers; the factory gives each parse a fresh instance with every field at 0,
  /// which is why fields absent from the bytes read back as 0.
  /// </summary>
  private static readonly pb::MessageParser<GS2CExerciseReplaceRetMsg> _parser = new pb::MessageParser<GS2CExerciseReplaceRetMsg>(() => new GS2CExerciseReplaceRetMsg());

  /// <summary>Field number for the "ErrorCode" field.</summary>
  public const int ErrorCodeFieldNumber = 1;
  /// <summary>
  /// Each backing field defaults to 0, and 0 is also the value that is never sent, so a receiver
  /// cannot tell an explicit 0 from a missing field.
  /// </summary>
  private int errorCode_;

  /// <summary>Field number for the "HeroID" field.</summary>
  public const int HeroIDFieldNumber = 2;
  private int heroID_;

  /// <summary>Field number for the "ExerciseID" field.</summary>
  public const int ExerciseIDFieldNumber = 3;
  private int exerciseID_;

  /// <summary>Field number for the "Pos" field.</summary>
  public const int PosFieldNumber = 4;
  private int pos_;

  /// <summary>Field number for the "ReplacedExerciseID" field.</summary>
  public const int ReplacedExerciseIDFieldNumber = 5;
  private int replacedExerciseID_;

  /// <summary>Field number for the "ReplacedPos" field.</summary>
  public const int ReplacedPosFieldNumber = 6;
  private int replacedPos_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GS2CExerciseReplaceRetMsg() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GS2CExerciseReplaceRetMsg(GS2CExerciseReplaceRetMsg other) : this() {
    errorCode_ = other.errorCode_;
    heroID_ = other.heroID_;
    exerciseID_ = other.exerciseID_;
    pos_ = other.pos_;
    replacedExerciseID_ = other.replacedExerciseID_;
    replacedPos_ = other.replacedPos_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<GS2CExerciseReplaceRetMsg> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this type's descriptor by its position in NetmsgReflection.Descriptor.MessageTypes;
    // ToString's JSON output takes the field names from that entry.
    get { return NetmsgReflection.Descriptor.MessageTypes[73]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GS2CExerciseReplaceRetMsg Clone() {
    return new GS2CExerciseReplaceRetMsg(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ErrorCode {
    get { return errorCode_; }
    set {
      errorCode_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int HeroID {
    get { return heroID_; }
    set {
      heroID_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ExerciseID {
    get { return exerciseID_; }
    set {
      exerciseID_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Pos {
    get { return pos_; }
    set {
      pos_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ReplacedExerciseID {
    get { return replacedExerciseID_; }
    set {
      replacedExerciseID_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ReplacedPos {
    get { return replacedPos_; }
    set {
      replacedPos_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // A null or a different message type makes the cast yield null, which the typed overload
    // answers with false.
    return Equals(other as GS2CExerciseReplaceRetMsg);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(GS2CExerciseReplaceRetMsg other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (ErrorCode != other.ErrorCode) return false;
    if (HeroID != other.HeroID) return false;
    if (ExerciseID != other.ExerciseID) return false;
    if (Pos != other.Pos) return false;
    if (ReplacedExerciseID != other.ReplacedExerciseID) return false;
    if (ReplacedPos != other.ReplacedPos) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each nonzero field, whose int hash is the value itself, so equal
    // values cancel: HeroID 5 and Pos 5 with the rest 0 give 1 ^ 5 ^ 5 = 1, the same as an empty
    // message, which Equals still tells apart.
    int hash = 1;
    if (ErrorCode != 0) hash ^= ErrorCode.GetHashCode();
    if (HeroID != 0) hash ^= HeroID.GetHashCode();
    if (ExerciseID != 0) hash ^= ExerciseID.GetHashCode();
    if (Pos != 0) hash ^= Pos.GetHashCode();
    if (ReplacedExerciseID != 0) hash ^= ReplacedExerciseID.GetHashCode();
    if (ReplacedPos != 0) hash ^= ReplacedPos.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (ErrorCode != 0) {
      // Each tag is the field number shifted left by three with wire type 0 (varint) in the low
      // bits, so field 1 gives 8 and field 6 gives 48; these values must match the cases in
      // MergeFrom(CodedInputStream).
      output.WriteRawTag(8);
      output.WriteInt32(ErrorCode);
    }
    if (HeroID != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(HeroID);
    }
    if (ExerciseID != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(ExerciseID);
    }
    if (Pos != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Pos);
    }
    if (ReplacedExerciseID != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(ReplacedExerciseID);
    }
    if (ReplacedPos != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(ReplacedPos);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (ErrorCode != 0) {
      // Each present field costs one tag byte plus its varint length: ErrorCode 300 takes 1 + 2 =
      // 3 bytes, while any negative value takes 1 + 10 = 11 bytes because int32 is sign-extended
      // to 64 bits.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
    }
    if (HeroID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(HeroID);
    }
    if (ExerciseID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ExerciseID);
    }
    if (Pos != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pos);
    }
    if (ReplacedExerciseID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ReplacedExerciseID);
    }
    if (ReplacedPos != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ReplacedPos);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(GS2CExerciseReplaceRetMsg other) {
    if (other == null) {
      return;
    }
    if (other.ErrorCode != 0) {
      ErrorCode = other.ErrorCode;
    }
    if (other.HeroID != 0) {
      HeroID = other.HeroID;
    }
    if (other.ExerciseID != 0) {
      ExerciseID = other.ExerciseID;
    }
    if (other.Pos != 0) {
      Pos = other.Pos;
    }
    if (other.ReplacedExerciseID != 0) {
      ReplacedExerciseID = other.ReplacedExerciseID;
    }
    if (other.ReplacedPos != 0) {
      ReplacedPos = other.ReplacedPos;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop; if a field appears more than
    // once, the last value read wins.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Tags this type does not declare are skipped and not stored, so they are lost if the
          // message is written again.
          input.SkipLastField();
          break;
        case 8: {
          ErrorCode = input.ReadInt32();
          break;
        }
        case 16: {
          HeroID = input.ReadInt32();
          break;
        }
        case 24: {
          ExerciseID = input.ReadInt32();
          break;
        }
        case 32: {
          Pos = input.ReadInt32();
          break;
        }
        case 40: {
          ReplacedExerciseID = input.ReadInt32();
          break;
        }
        case 48: {
          ReplacedPos = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
