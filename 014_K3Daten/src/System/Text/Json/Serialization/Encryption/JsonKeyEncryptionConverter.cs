/*
 * Encrypts and decrypts selected string properties while System.Text.Json serializes an object.
 * JsonEncryptAttribute marks a property with a configuration path.
 * PropertyEncryptionJsonConverter<T> reads the key at that path from IConfiguration and passes
 * each marked, non-blank value through AesStringEncryption. Read deserializes normally and then
 * decrypts in place. Write swaps plaintext for ciphertext on the live object, serializes it, and
 * restores the original values in a finally block.
 */
using Microsoft.Extensions.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace System.Text.Json.Serialization.Encryption
{
    /// <summary>
    /// The attribute stores only a configuration path, not the key itself, so the converter
    /// resolves the key again on every Read and Write.
    /// </summary>
    public class JsonEncryptAttribute : Attribute
    {
        public string EncryptionKeyConfigurationPath { get; set; }

        public JsonEncryptAttribute(string encryptionKeyConfigurationPath)
        {
            EncryptionKeyConfigurationPath = encryptionKeyConfigurationPath;
        }
    }

    public class PropertyEncryptionJsonConverter<T> : JsonConverter<T>
    {
        private readonly IConfiguration _configuration;

        public PropertyEncryptionJsonConverter(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// This returns true for T and for any type derived from it, which is why both methods
        /// reflect over the runtime type rather than typeof(T).
        /// </summary>
        public override bool CanConvert(Type typeToConvert)
        {
            return typeof(T).IsAssignableFrom(typeToConvert);
        }

        /// <summary>
        /// The inner Deserialize call passes no options, so it uses defaults. That keeps this
        /// converter from being re-entered, but the caller's options, such as naming policy, do not
        /// apply to the inner pass.
        /// </summary>
        public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // First deserialize the object without encryption happening
            var obj = JsonSerializer.Deserialize(ref reader, typeToConvert);

            // Get properties that have the attribute JsonEncryptAttribute
            var properties = typeToConvert.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetCustomAttributes(typeof(JsonEncryptAttribute), false).Count() == 1);

            // Only properties carrying exactly one JsonEncryptAttribute are handled. Each must be
            // a string, or the cast to string below throws InvalidCastException.
            foreach (var property in properties)
            {
                var attribute = property.GetCustomAttribute<JsonEncryptAttribute>();
                var configurationPath = attribute.EncryptionKeyConfigurationPath;
                var key = this._configuration.GetSection(configurationPath).Value;
                var value = (string)property.GetValue(obj);
                // Null, empty or whitespace-only values stay as they are rather than being
                // decrypted.
                if (string.IsNullOrWhiteSpace(value))
                {
                    continue;
                }

                var desencryptedValue = AesStringEncryption.Decrypt(value, key);
                property.SetValue(obj, desencryptedValue);
            }

            return (T)obj;
        }

        public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
        {
            // Get properties that have the attribute JsonEncryptAttribute
            var properties = value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetCustomAttributes(typeof(JsonEncryptAttribute), false).Count() == 1);
            // This list records each property's plaintext so that the finally block can put it
            // back after serializing.
            var originalValues = new List<(PropertyInfo Property, string Value)>();

            foreach (var property in properties)
            {
                var attribute = property.GetCustomAttribute<JsonEncryptAttribute>();
                var configurationPath = attribute.EncryptionKeyConfigurationPath;
                var key = this._configuration.GetSection(configurationPath).Value;
                var desencryptedValue = (string)property.GetValue(value);
                if (string.IsNullOrWhiteSpace(desencryptedValue))
                {
                    continue;
                }

                var encryptedValue = AesStringEncryption.Encrypt(desencryptedValue, key);
                originalValues.Add((property, desencryptedValue));
                property.SetValue(value, encryptedValue);
            }

            try
            {
                // Serialize without options also uses the defaults, so this converter is not
                // invoked again for the same object.
                JsonSerializer.Serialize(writer, value, value.GetType());
            }
            finally
            {
                foreach (var (originalProperty, originalValue) in originalValues)
                {
                    originalProperty.SetValue(value, originalValue);
                }
            }
        }
    }
}
