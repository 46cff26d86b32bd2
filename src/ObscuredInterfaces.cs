// SafeValue 가 값을 암호화해 보관할때 쓰는 알고리즘
internal interface EncryptionAlgorithm<T>
{
	byte[] Encryption(byte[] encryptedVal, byte[] key);
	byte[] Decryption(byte[] encryptedVal, byte[] key);
	T GetExpressionValue(byte[] value);
	/// <summary>
	/// The count is returned as a byte, so it cannot exceed 255.
	/// </summary>
	byte NumberOfSetBits(byte[] value);
}

// 값과 그 바이트 표현
internal interface HeapValue<T>
{
	T Value { get; set; }
	byte[] Bytes { get; set; }
}
