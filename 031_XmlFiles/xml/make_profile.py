#!/usr/bin/env python3
"""Writes a connection profile for XmlFiles.SettingsFileReader (031): xml/sttg.xml names the profile,
xml/<profile>.sttg.xml holds the DbServer and Proxy parts as W3C XML-Encryption EncryptedData
(TripleDES-CBC, IV in front of the cipher text) under the key that SettingsFileReader.DecryptSymmetrically holds.

  python3 make_profile.py [folder] [profile] [type] [server] [port] [database] [user] [password]
defaults: . K3 MySQL 127.0.0.1 3306 k3 k3 k3pass
"""
import base64, os, sys
from xml.sax.saxutils import escape
try:
    from cryptography.hazmat.decrepit.ciphers.algorithms import TripleDES
except ImportError:
    from cryptography.hazmat.primitives.ciphers.algorithms import TripleDES
from cryptography.hazmat.primitives.ciphers import Cipher, modes
from cryptography.hazmat.primitives import padding

KEY = b"PLACEHOLDER_KEY1"   # the key of 031_XmlFiles/src/SettingsFileReader.cs (two-key TripleDES: K1 K2 K1)

def encrypted(content):
    iv = os.urandom(8)
    padder = padding.PKCS7(64).padder()
    data = padder.update(content.encode("utf-8")) + padder.finalize()
    enc = Cipher(TripleDES(KEY + KEY[:8]), modes.CBC(iv)).encryptor()
    cipher = base64.b64encode(iv + enc.update(data) + enc.finalize()).decode()
    return ('<EncryptedData Type="http://www.w3.org/2001/04/xmlenc#Content" '
            'xmlns="http://www.w3.org/2001/04/xmlenc#"><EncryptionMethod '
            'Algorithm="http://www.w3.org/2001/04/xmlenc#tripledes-cbc" /><CipherData><CipherValue>'
            + cipher + '</CipherValue></CipherData></EncryptedData>')

def elements(**kv):
    return "".join("<%s>%s</%s>" % (k, escape(v), k) for k, v in kv.items())

def main(folder=".", profile="K3", dbtype="MySQL", server="127.0.0.1", port="3306",
         database="k3", user="k3", password="k3pass"):
    db = elements(Name=server, Type=dbtype, DBPath="", Port=port, Database=database,
                  MediaDatabase="utf8", User=user, Password=password)
    proxy = elements(Host="", Port="", User="", Password="")
    with open(os.path.join(folder, profile + ".sttg.xml"), "w", encoding="utf-8") as f:
        f.write('<?xml version="1.0" encoding="utf-8"?>\n<SETTINGS><Localization><Lang>DE</Lang></Localization>'
                '<DbServer>%s</DbServer><Proxy>%s</Proxy></SETTINGS>\n' % (encrypted(db), encrypted(proxy)))
    with open(os.path.join(folder, "sttg.xml"), "w", encoding="utf-8") as f:
        f.write('<?xml version="1.0" encoding="utf-8"?>\n<SETTINGS><Profile>%s</Profile></SETTINGS>\n' % profile)

if __name__ == "__main__":
    main(*sys.argv[1:])
