using System;

// 해시 값 자체를 담는 속성 (BuildHash 에서 제외)
[AttributeUsage(AttributeTargets.Property)]
public class HashAttribute : Attribute {
}
