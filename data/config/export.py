#!/usr/bin/env python3
"""Writes the binary tabtoy config (read by tabtoy.DataReader / cfg.DataConfig.Deserialize) from DataConfig.json.
Usage: export.py OUT [JSON] [SRC_CFG_DIR]. Table tags and field tags are taken from the reader's own code in
src/cfg (DataConfig.Deserialize.cs: tables; DataConfig.Deserialize*To*.cs: fields), so JSON keys are the C# names."""
import json, os, re, struct, sys

here = os.path.dirname(os.path.abspath(__file__))
out = sys.argv[1]
src_json = sys.argv[2] if len(sys.argv) > 2 else os.path.join(here, "DataConfig.json")
cfg_dir = sys.argv[3] if len(sys.argv) > 3 else os.path.join(here, "..", "..", "src", "cfg")
read = lambda name: open(os.path.join(cfg_dir, name), encoding="utf-8-sig").read()

# table name -> (record tag, row class)
tables = {m[1]: (int(m[0]), m[2]) for m in
          re.findall(r"case (\d+):\s*ins\.(\w+)\.Add \(reader\.ReadStruct<(\w+)>", read("DataConfig.Deserialize.cs"))}
# row class -> field name -> (tag, read method)
fields = {}
for name in ("DataConfig.DeserializeActorsToPassiveTemplates.cs", "DataConfig.DeserializeSkillTemplatesToTalent.cs",
             "DataConfig.DeserializeTalentPointToIntroduction.cs"):
    for body in re.split(r"public static void Deserialize\(", read(name))[1:]:
        cls = re.match(r"(\w+) ins", body)[1]
        fields[cls] = {f: (eval(tag), kind) for tag, f, kind in
                       re.findall(r"case ([^:]+):[^;]*?ins\.(\w+)[^;]*?reader\.Read(\w+)\(\)", body)}

TYPES = {"Int32": (1, int), "String": (6, str), "Bool": (7, bool)}
i32 = lambda v: struct.pack("<i", v)
def enc(v, kind):
    if kind == "Int32":
        return i32(v)
    if kind == "Bool":
        return b"\x01" if v else b"\x00"
    b = v.encode("utf-8")
    return i32(len(b)) + b

data = json.load(open(src_json, encoding="utf-8"))
body = bytearray(enc("TABTOY", "String") + i32(2) + enc("config", "String"))
for table, rows in data.items():
    rec_tag, cls = tables[table]
    for row in rows:
        buf = bytearray()
        for key, val in row.items():
            tag, kind = fields[cls][key]
            type_id, pytype = TYPES[kind]
            assert tag >> 16 == type_id, f"{cls}.{key}: tag type {tag >> 16} read as {kind}"
            for v in (val if isinstance(val, list) else [val]):
                assert type(v) is pytype, f"{table}.{key}: {v!r} is not {kind}"
                buf += i32(tag) + enc(v, kind)
        body += i32(rec_tag) + i32(len(buf)) + buf

os.makedirs(os.path.dirname(os.path.abspath(out)), exist_ok=True)
open(out, "wb").write(body)
