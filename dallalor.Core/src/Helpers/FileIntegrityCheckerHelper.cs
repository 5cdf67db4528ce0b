/*
 * Guards text files by appending a SHA-256 fingerprint line and later checking it.
 * GetHashFromContent splits the lines into a header part, a points part and marker lines that
 * start with PATTERN. CalculateFileHash hashes a seed, one header field and the points part.
 * CheckFileSecurity compares that hash with every stored marker, SaveFileIntegrity rewrites the
 * file with a fresh marker at the end, and DeleteFileSecurity rewrites it without any. The save
 * and delete paths throw when the file is missing, while the path check reports a missing file as
 * Invalid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace dallalor.Core.Helpers
{
    public static class FileIntegrityCheckerHelper
    {
        /// <summary>
        /// Any line starting with this text is treated as a stored hash and kept out of both
        /// content parts; stored hashes are written as this prefix followed by the hex digest.
        /// </summary>
        public static String PATTERN = "***";

        private static String CalculateFileHash(FileIntegrityCheckerResultDto file)
        {
            String seeder = "HASH_SEED_PLACEHOLDER";

            // Only the third semicolon-separated field of the first header line enters the hash,
            // trimmed; for a first line "a;b; X ;c" it is "X". The header must have at least one
            // line with three fields, otherwise this line throws.
            var embroideryType = file.FileDataContent.FirstOrDefault().Split(';')[2].Trim();

            using (SHA256 sha256Hash = SHA256.Create())
            {
                // Points lines are joined with the platform newline, so the same content gives
                // different digests on systems with different newline conventions.
                string input = seeder + embroideryType + Environment.NewLine;
                input += String.Join(Environment.NewLine, file.FilePointsContent);

                byte[] bytes = Encoding.UTF8.GetBytes(input);

                if (bytes != null && bytes.Length > 0)
                {
                    byte[] hashBytes = sha256Hash.ComputeHash(bytes);

                    // BitConverter gives pairs like "AB-0C"; removing the dashes yields "AB0C", so
                    // a digest is 64 uppercase hex characters.
                    return BitConverter.ToString(hashBytes).Replace("-", String.Empty);
                }
            }

            return "";
        }

        public static FileIntegrityCheckerEnum CheckFileSecurity(String filePath)
        {
            if (!File.Exists(filePath))
            {
                return FileIntegrityCheckerEnum.Invalid;
            }

            var result = GetFileDataContent(filePath);

            // No marker lines means the file was never sealed, which is reported as NotFound
            // rather than Invalid.
            if (result.FileHash == null || result.FileHash.Count == 0)
            {
                return FileIntegrityCheckerEnum.NotFound;
            }

            var hash = CalculateFileHash(result);

            // Every marker line must match, not just one; Replace strips PATTERN wherever it
            // appears in the line, and the comparison ignores case, so a lowercase stored digest
            // still matches.
            var valid = result.FileHash.All(f => String.Equals(hash, f.Replace(PATTERN, ""), StringComparison.OrdinalIgnoreCase));

            if (!valid)
            {
                return FileIntegrityCheckerEnum.Invalid;
            }

            return FileIntegrityCheckerEnum.Valid;
        }

        /// <summary>
        /// Runs the same check on lines already in memory; null or empty input is Invalid instead
        /// of NotFound.
        /// </summary>
        public static FileIntegrityCheckerEnum CheckFileSecurity(String[] lines)
        {
            if (lines == null || lines.Length == 0)
            {
                return FileIntegrityCheckerEnum.Invalid;
            }

            var result = GetHashFromContent(lines);

            if (result.FileHash == null || result.FileHash.Count == 0)
            {
                return FileIntegrityCheckerEnum.NotFound;
            }

            var hash = CalculateFileHash(result);

            var valid = result.FileHash.All(f => String.Equals(hash, f.Replace(PATTERN, ""), StringComparison.OrdinalIgnoreCase));

            if (!valid)
            {
                return FileIntegrityCheckerEnum.Invalid;
            }

            return FileIntegrityCheckerEnum.Valid;
        }

        public static void SaveFileIntegrity(String filePath)
        {
            var result = GetFileDataContent(filePath);

            // Earlier marker lines were already dropped by the split, so the rewritten file holds
            // exactly one marker, placed after all content even if the old one sat elsewhere.
            var hash = PATTERN + CalculateFileHash(result);

            var dataContent = new List<String>(result.FileDataContent);
            dataContent.AddRange(result.FilePointsContent);
            dataContent.Add(hash);

            // WriteAllLines replaces the whole file, so the header and points are rewritten in
            // their original order.
            File.WriteAllLines(filePath, dataContent);
        }

        public static void DeleteFileSecurity(String filePath)
        {
            var result = GetFileDataContent(filePath);

            var dataContent = new List<String>(result.FileDataContent);
            dataContent.AddRange(result.FilePointsContent);

            File.WriteAllLines(filePath, dataContent);
        }

        private static FileIntegrityCheckerResultDto GetFileDataContent(String filePath)
        {
            // A blank or missing path throws, so SaveFileIntegrity and DeleteFileSecurity need an
            // existing file.
            if (String.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
            {
                throw new Exception("El archivo " + Path.GetFileName(filePath) + " seleccionado no existe");
            }

            var result = GetHashFromContent(File.ReadAllLines(filePath));

            return result;
        }

        private static FileIntegrityCheckerResultDto GetHashFromContent(String[] lines)
        {
            Int64 lineNumber = 1;

            var isContent = false;

            var result = new FileIntegrityCheckerResultDto
            {
                FileDataContent = new List<String>(),
                FilePointsContent = new List<String>(),
                FileHash = new List<String>()
            };

            if (lines != null)
            {
                foreach (var text in lines)
                {
                    // The marker test comes first, so a marker line never lands in either content
                    // part, wherever it sits.
                    if (text.StartsWith(PATTERN))
                    {
                        result.FileHash.Add(text);
                    }
                    else
                    {
                        if (isContent)
                        {
                            result.FilePointsContent.Add(text);
                        }
                        else
                        {
                            result.FileDataContent.Add(text);
                        }
                    }

                    // The switch happens after the line is stored, so the first line containing
                    // "}}" still belongs to the header and only later lines become points; once
                    // set, it never resets. For the lines "{{", "a;b;c}}", "p1", "***X" the header
                    // is {"{{","a;b;c}}"}, the points are {"p1"} and the hash list is {"***X"}.
                    if (text.Contains("}}")) isContent = true;
                    lineNumber++;
                }
            }

            return result;
        }
    }
}
