/*
 * xUnit tests that pin the outputs of static helpers: RUT check-digit validation, SHA-512 password
 * hashing, sale price and margin arithmetic, currency formatting and parsing, and EAN barcode font
 * encoding. The tests share no state except that the currency test sets the current thread's
 * culture.
 */
using DrasaNo.Class.Core;
using DrasaNo.Class.Funciones.Productos;
using DrasaNo.Class.Funciones.Utiles;
using DrasaNo.Class.Seguridad;
using Xunit;

namespace DrasaNo.Tests
{
    public class ReglasTests
    {
        [Fact]
        public void RutValidoAceptaDigitoCorrectoPuntosYK()
        {
            // The expected digits fit modulo 11: for 12345678 the weighted sum 138 leaves 6, so
            // the digit is 11 - 6 = 5; for 10000013 the sum 12 leaves 1, and the resulting 10 is
            // written K.
            Assert.True(RUT.Valido("12345678-5"));
            Assert.True(RUT.Valido("12.345.678-5"));
            Assert.True(RUT.Valido("10.000.013-k"));
            Assert.Equal("K", RUT.Digito(10000013));
        }

        [Fact]
        public void RutValidoRechazaDigitoErradoYTextoQueNoEsRut()
        {
            Assert.False(RUT.Valido("12345678-4"));
            // Without the hyphen the text is rejected even though its digits are correct.
            Assert.False(RUT.Valido("123456785"));
            Assert.False(RUT.Valido("abc-d"));
        }

        [Fact]
        public void ClaveSha512EsElTextoQueComparaElLogin()
        {
            // The expected value is a 128-character lowercase hex string, which is 512 bits.
            Assert.Equal(
                "c7ad44cbad762a5da0a452f9e854fdc1e0e7a52a38015f23f3eab1d80b931dd472634dfac71cd34ebc35d16ab7fb8a90c81f975113d6c7538dc69dd8de9077ec",
                Encrypter.generarClaveSHA512("admin"));
        }

        [Fact]
        public void PrecioVentaYUtilidadSonInversos()
        {
            // 100 plus a 30% margin is 130, and adding 19% tax gives 154.7, which rounds to 155.
            // Going back, 155 / 1.19 ≈ 130.25, which is about 30% over 100.
            Assert.Equal(155, Precio.getPrecioVenta(100, 30, 19));
            Assert.Equal(30, Precio.getUtilidad(100, 155));
        }

        [Fact]
        public void FormatearMonedaPositivoNegativoYCero()
        {
            // Pinning the culture keeps the expected separators from depending on the machine
            // running the tests.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            Assert.Equal("$1,235", Currency.formatearMoneda(1234.6));
            Assert.Equal("($50)", Currency.formatearMoneda(-50));
            Assert.Equal("0", Currency.formatearMoneda(0));
            Assert.Equal("1235", Currency.desformatearMoneda("$1,235"));
            Assert.Equal("-50", Currency.desformatearMoneda("($50)"));
        }

        [Fact]
        public void CodigoBarrasEanOchoYAdicionales()
        {
            Assert.Equal(":BCDE*fgha+", CodigoBarras.ConvertEAN("1234567", true, ""));
            // Add-on sets by check digit: "12345" 1 gives G L G L L, "02000" 8 gives L G L L G (L is 'A' + digit, G 'K' + digit).
            Assert.Equal("[L\\C\\N\\E\\F", CodigoBarras.AddOn("12345"));
            Assert.Equal("[A\\M\\A\\A\\K", CodigoBarras.AddOn("02000"));
            // A two-digit add-on gives a shorter pattern.
            Assert.Equal("[B\\N", CodigoBarras.AddOn("13"));
        }
    }
}
