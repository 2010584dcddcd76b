/*
 * Defines the protobuf message that carries client error-log text to the game server in one string
 * field. Parser creates empty instances and fills them through MergeFrom(CodedInputStream).
 * WriteTo and CalculateSize both skip the field when the text is empty, so an empty log encodes to
 * zero bytes and parses back to the default. Equals and GetHashCode look only at that string.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pb {

  /// <summary>客户端错误日志上报</summary>
  public sealed class C2GSClientLogMsg : pb::IMessage<C2GSClientLogMsg> {
    private static readonly pb::MessageParser<C2GSClientLogMsg> _parser = new pb::MessageParser<C2GSClientLogMsg>(() => new C2GSClientLogMsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<C2GSClientLogMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is found by its position, 239, in the message list of the shared netmsg
      // reflection descriptor.
      get { return global::Pb.NetmsgReflection.Descriptor.MessageTypes[239]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSClientLogMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSClientLogMsg(C2GSClientLogMsg other) : this() {
      // Strings are immutable, so sharing the reference still gives the copy an independent value.
      logInfo_ = other.logInfo_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public C2GSClientLogMsg Clone() {
      return new C2GSClientLogMsg(this);
    }

    /// <summary>Field number for the "log_info" field.</summary>
    public const int LogInfoFieldNumber = 1;
    /// <summary>
    /// The field starts as an empty string and the setter rejects null, so LogInfo is never null
    /// and the code below reads Length without a null check.
    /// </summary>
    private string logInfo_ = "";
    /// <summary>
    /// 日志内容
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LogInfo {
      get { return logInfo_; }
      set {
        logInfo_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as C2GSClientLogMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(C2GSClientLogMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (LogInfo != other.LogInfo) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Empty text leaves the hash at 1, which agrees with Equals treating two empty messages as
      // equal.
      if (LogInfo.Length != 0) hash ^= LogInfo.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (LogInfo.Length != 0) {
        // Tag 10 is field number 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10.
        output.WriteRawTag(10);
        output.WriteString(LogInfo);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (LogInfo.Length != 0) {
        // The 1 is the single tag byte, and ComputeStringSize adds the length prefix and UTF-8
        // bytes, so "abc" gives 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LogInfo);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(C2GSClientLogMsg other) {
      if (other == null) {
        return;
      }
      // An empty source value counts as unset, so merging never clears existing text.
      if (other.LogInfo.Length != 0) {
        LogInfo = other.LogInfo;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. Unknown tags are skipped, and
      // if tag 10 appears more than once the last value wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            LogInfo = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
