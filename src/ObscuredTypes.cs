/*
 * Keeps a numeric value in several redundant forms so that a change to any one of them in memory
 * can be detected. Each SafeValue stores the value twice, plus an XOR of its bytes keyed with the
 * fixed-step time captured at Set, plus the set-bit count of that XOR. Scan compares all of these,
 * and any mismatch sets IsHacked for good. The EncryptionAlgorithm classes supply the per-type
 * XOR, byte decoding and bit count, and the HeapValue classes hold the bytes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;


internal class BitUtil
{
	/// <summary>
	/// Counts set bits in parallel: first per 2-bit pair, then per nibble, then per byte, and the
	/// multiply sums the four byte counts into the top byte. For 0xFF the steps give 0xAA, then
	/// 0x44, then 0x08; times 0x1010101 that is 0x08080808, and shifting right by 24 gives 8.
	/// </summary>
	public static byte NumberOfSetBits(uint i)
	{
		i = i - ((i >> 1) & 0x55555555);
		i = (i & 0x33333333) + ((i >> 2) & 0x33333333);
		return (byte)((((i + (i >> 4)) & 0xF0F0F0F) * 0x1010101) >> 24);
	}
	
	public static int BitPattern(bool b)
	{
		if (b)
			return 0x2AAAAAAA;
		else
			return 0x55555555;
	}
}
internal class FloatEncryptionAlgorithm : EncryptionAlgorithm<float>
{
	/// <summary>
	/// XOR is its own inverse, so decrypting with the same key is the same operation as encrypting.
	/// </summary>
	public byte[] Decryption(byte[] encryptedVal, byte[] key)
	{
		return Encryption(encryptedVal, key);
	}

	/// <summary>
	/// Reads only the first four bytes of each array, so both need at least four; the result is a
	/// new array.
	/// </summary>
	public byte[] Encryption(byte[] encryptedVal, byte[] key)
	{
		var val = BitConverter.ToUInt32(encryptedVal, 0);
		var k = BitConverter.ToUInt32(key, 0);
		return BitConverter.GetBytes(val ^ k);
	}

	public float GetExpressionValue(byte[] value)
	{
		return BitConverter.ToSingle(value, 0);
	}

	public uint ToEncryptionValue(float value)
	{
		return BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
	}

	public byte NumberOfSetBits(byte[] value)
	{
		return BitUtil.NumberOfSetBits(BitConverter.ToUInt32(value, 0));
	}
}
internal class IntEncryptionAlgorithm : EncryptionAlgorithm<int>
{
	public byte[] Decryption(byte[] encryptedVal, byte[] key)
	{
		return Encryption(encryptedVal, key);
	}

	public byte[] Encryption(byte[] encryptedVal, byte[] key)
	{
		var val = BitConverter.ToUInt32(encryptedVal, 0);
		var k = BitConverter.ToUInt32(key, 0);
		return BitConverter.GetBytes(val ^ k);
	}

	public int GetExpressionValue(byte[] value)
	{
		return BitConverter.ToInt32(value, 0);
	}

	public byte NumberOfSetBits(byte[] value)
	{
		return BitUtil.NumberOfSetBits(BitConverter.ToUInt32(value, 0));
	}
}
internal class Int64EncryptionAlgorithm : EncryptionAlgorithm<Int64>
{
	public byte[] Decryption(byte[] encryptedVal, byte[] key)
	{
		return Encryption(encryptedVal, key);
	}

	public byte[] Encryption(byte[] encryptedVal, byte[] key)
	{
		// The key holds the four bytes of a float; widening it to double yields eight bytes, so
		// all 64 bits of the value are XORed.
		var singleBytes = BitConverter.GetBytes((double)BitConverter.ToSingle(key, 0));
		var convertedKey = BitConverter.ToUInt64(singleBytes, 0);
		
		var val = BitConverter.ToUInt64(encryptedVal, 0);
		return BitConverter.GetBytes(val ^ convertedKey);
	}

	public long GetExpressionValue(byte[] value)
	{
		return BitConverter.ToInt64(value, 0);
	}

	public byte NumberOfSetBits(byte[] value)
	{
		// Adds the counts of the low and high four bytes; the sum is at most 64, so the byte cast
		// cannot overflow.
		return (byte)(
			BitUtil.NumberOfSetBits(BitConverter.ToUInt32(value, 0)) + 
				BitUtil.NumberOfSetBits(BitConverter.ToUInt32(value, 4)));
	}
}
internal class HeapValueFloat : HeapValue<float>
{
	private byte[] _value = new byte[4];

	public float Value
	{
		get { return BitConverter.ToSingle(_value, 0);}
		set {BitConverter.GetBytes(value).CopyTo(_value, 0);}
	}

	/// <summary>
	/// The getter hands out the backing array itself, so writing into it changes Value; the setter
	/// copies into it and throws if the source is longer than four bytes.
	/// </summary>
	public byte[] Bytes
	{
		get { return _value; }
		set {value.CopyTo(_value, 0);}
	}
}
internal class HeapValueByte : HeapValue<byte>
{
	private byte _value;

	public byte Value
	{
		get { return _value;}
		set {_value = value;}
	}

	public byte[] Bytes
	{
		// Unlike the other holders, this returns a fresh one-element array, and the setter keeps
		// only the first byte.
		get { return new[]{_value}; }
		set {_value = value[0];}
	}
}
internal class HeapValueInt : HeapValue<int>
{
	private byte[] _value = new byte[4];

	public int Value
	{
		get { return BitConverter.ToInt32(_value, 0);}
		set {BitConverter.GetBytes(value).CopyTo(_value, 0);}
	}

	public byte[] Bytes
	{
		get { return _value; }
		set {value.CopyTo(_value, 0);}
	}
}
internal class HeapValueInt64 : HeapValue<Int64>
{
	private byte[] _value = new byte[8];

	public Int64 Value
	{
		get { return BitConverter.ToInt64(_value, 0);}
		set {BitConverter.GetBytes(value).CopyTo(_value, 0);}
	}

	public byte[] Bytes
	{
		get { return _value; }
		set {value.CopyTo(_value, 0);}
	}	
}
internal class SafeFloat: SafeValue<float, float, HeapValueFloat, FloatEncryptionAlgorithm>
{}
internal class SafeBoolean: SafeValue<bool, int, HeapValueInt, IntEncryptionAlgorithm>
{
	public void Set(bool oValue)
	{
		Set(oValue ? 1:0);
	}
}
internal class SafeInt: SafeValue<int, int, HeapValueInt, IntEncryptionAlgorithm>
{}
internal class SafeInt64: SafeValue<Int64, Int64, HeapValueInt64, Int64EncryptionAlgorithm>
{}
/// <summary>
/// The value, its clone, the encrypted bytes, the parity and the key time sit in separate objects,
/// and all must agree for Scan to pass. EncryptionAlgorythm is static, so one instance is shared by
/// every SafeValue with the same type arguments.
/// </summary>
internal class SafeValue<ValueType, ProtectedType, HeapValueType, EncryptionType> 
	where ValueType: struct 
	where ProtectedType: struct
	where HeapValueType: HeapValue<ProtectedType>, new()
	where EncryptionType: EncryptionAlgorithm<ProtectedType>, new()
{

	public HeapValueType value = new HeapValueType();
	public HeapValueType cloned = new HeapValueType();
	public HeapValueType encryped = new HeapValueType();
	public HeapValueByte parity = new HeapValueByte();
	public HeapValueFloat time = new HeapValueFloat();
	public bool IsHacked { get; set; }
	public static EncryptionType EncryptionAlgorythm = new EncryptionType();
	
	public SafeValue()
	{
		IsHacked = false;
		// The Scan inside this Set runs while every holder is still at its default, where the
		// checks agree, so a new instance starts unflagged.
		Set(default(ProtectedType));
		Scan();
	}

	public virtual void Set(ProtectedType Value)
	{
		// Scanning before overwriting is what catches tampering with the old value; once IsHacked
		// is set, it is never cleared here.
		IsHacked |= Scan();
		
		time.Value = UnityEngine.Time.fixedTime;
		
		value.Value = Value;
		cloned.Value = Value;
		// The key is the bytes of Time.fixedTime at this call, so the same value set at different
		// times gets different encrypted bytes.
		encryped.Bytes = EncryptionAlgorythm.Encryption (value.Bytes, time.Bytes);
		parity.Value = EncryptionAlgorythm.NumberOfSetBits(encryped.Bytes);
	}

	public virtual ProtectedType Get()
	{
		// While flagged, this logs on every call but still returns the stored value; GetSafty
		// returns default instead.
		IsHacked |= Scan();
		if(IsHacked)
			UnityEngine.Debug.LogError("Hacked");
		return value.Value;
	}

	public bool Scan()
	{
  		if(!EqualCloned())
			return true;
		if(!EqualEncryption())
			return true;
		if(!EqualParity())
			return true;
		return false;
	}

	public bool EqualCloned()
	{
		if(!cloned.Value.Equals(value.Value))
			return false;
		return true;
	}

	public bool EqualEncryption()
	{
		// Decrypting with time.Bytes and comparing to cloned detects a change to the encrypted
		// bytes, the clone or the stored time.
		if (!cloned.Bytes.SequenceEqual (EncryptionAlgorythm.Decryption (encryped.Bytes, time.Bytes)))
			return false;

		return true;
	}

	public bool EqualParity()
	{
		if(EncryptionAlgorythm.NumberOfSetBits(encryped.Bytes) != parity.Value)
			return false;
		return true;
	}

	public ProtectedType GetSafty()
	{
		IsHacked |= Scan();
		return (IsHacked ? default(ProtectedType) : value.Value);
	}
}
