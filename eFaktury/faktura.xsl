<?xml version="1.0" encoding="utf-8"?>
<!-- Wydruk e-faktury jako HTML. Elementy są wybierane po local-name(), więc ten sam arkusz służy
     jako fa2.xsl i fa3.xsl. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>

  <xsl:template match="/">
    <xsl:variable name="fa" select="*[local-name()='Faktura']/*[local-name()='Fa']"/>
    <xsl:variable name="waluta" select="$fa/*[local-name()='KodWaluty']"/>
    <html>
      <head>
        <title>Faktura <xsl:value-of select="$fa/*[local-name()='P_2']"/></title>
        <style>body { font-family: sans-serif; } table { border-collapse: collapse; } td, th { border: 1px solid #888; padding: 2px 6px; }</style>
      </head>
      <body>
        <h1>Faktura <xsl:value-of select="$fa/*[local-name()='RodzajFaktury']"/> nr <xsl:value-of select="$fa/*[local-name()='P_2']"/></h1>
        <p>
          Data wystawienia: <xsl:value-of select="$fa/*[local-name()='P_1']"/>
          <xsl:if test="$fa/*[local-name()='P_1M']">, <xsl:value-of select="$fa/*[local-name()='P_1M']"/></xsl:if>
          <xsl:if test="$fa/*[local-name()='P_6']"><br/>Data dostawy / wykonania usługi: <xsl:value-of select="$fa/*[local-name()='P_6']"/></xsl:if>
        </p>
        <table>
          <tr><th>Sprzedawca</th><th>Nabywca</th></tr>
          <tr>
            <td><xsl:apply-templates select="*[local-name()='Faktura']/*[local-name()='Podmiot1']"/></td>
            <td><xsl:apply-templates select="*[local-name()='Faktura']/*[local-name()='Podmiot2']"/></td>
          </tr>
        </table>
        <h2>Pozycje</h2>
        <table>
          <tr><th>Lp.</th><th>Nazwa</th><th>J.m.</th><th>Ilość</th><th>Cena netto</th><th>Cena brutto</th><th>Wartość netto</th><th>Wartość brutto</th><th>Stawka</th></tr>
          <xsl:for-each select="$fa/*[local-name()='FaWiersz']">
            <tr>
              <td><xsl:value-of select="*[local-name()='NrWierszaFa']"/></td>
              <td><xsl:value-of select="*[local-name()='P_7']"/></td>
              <td><xsl:value-of select="*[local-name()='P_8A']"/></td>
              <td><xsl:value-of select="*[local-name()='P_8B']"/></td>
              <td><xsl:value-of select="*[local-name()='P_9A']"/></td>
              <td><xsl:value-of select="*[local-name()='P_9B']"/></td>
              <td><xsl:value-of select="*[local-name()='P_11']"/></td>
              <td><xsl:value-of select="*[local-name()='P_11A']"/></td>
              <td><xsl:value-of select="*[local-name()='P_12']"/></td>
            </tr>
          </xsl:for-each>
        </table>
        <h2>Podsumowanie</h2>
        <table>
          <xsl:for-each select="$fa/*[starts-with(local-name(), 'P_13_') or starts-with(local-name(), 'P_14_')]">
            <!-- P_14_xW to VAT przeliczony na złote: PLN, nie waluta faktury. -->
            <tr><td><xsl:value-of select="local-name()"/></td><td><xsl:value-of select="."/>&#160;<xsl:choose>
              <xsl:when test="substring(local-name(), string-length(local-name())) = 'W'">PLN</xsl:when>
              <xsl:otherwise><xsl:value-of select="$waluta"/></xsl:otherwise>
            </xsl:choose></td></tr>
          </xsl:for-each>
          <tr><th>Razem do zapłaty (P_15)</th><th><xsl:value-of select="$fa/*[local-name()='P_15']"/>&#160;<xsl:value-of select="$waluta"/></th></tr>
        </table>
        <xsl:for-each select="$fa/*[local-name()='Platnosc']">
          <h2>Płatność</h2>
          <p>
            <xsl:if test="*[local-name()='FormaPlatnosci']">Forma płatności: <xsl:value-of select="*[local-name()='FormaPlatnosci']"/><br/></xsl:if>
            <xsl:for-each select="*[local-name()='TerminPlatnosci']">Termin: <xsl:value-of select="*[local-name()='Termin']"/><br/></xsl:for-each>
            <xsl:for-each select="*[local-name()='RachunekBankowy']">Rachunek: <xsl:value-of select="*[local-name()='NrRB']"/><br/></xsl:for-each>
          </p>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="*[local-name()='Podmiot1' or local-name()='Podmiot2']">
    <xsl:variable name="dane" select="*[local-name()='DaneIdentyfikacyjne']"/>
    <xsl:variable name="adres" select="*[local-name()='Adres']"/>
    <b><xsl:value-of select="$dane/*[local-name()='Nazwa']"/></b><br/>
    <xsl:if test="$dane/*[local-name()='NIP']">NIP: <xsl:value-of select="$dane/*[local-name()='NIP']"/><br/></xsl:if>
    <xsl:if test="$dane/*[local-name()='NrVatUE']">VAT UE: <xsl:value-of select="$dane/*[local-name()='KodUE']"/><xsl:value-of select="$dane/*[local-name()='NrVatUE']"/><br/></xsl:if>
    <xsl:value-of select="$adres/*[local-name()='AdresL1']"/><br/>
    <xsl:value-of select="$adres/*[local-name()='AdresL2']"/><br/>
    <xsl:value-of select="$adres/*[local-name()='KodKraju']"/>
  </xsl:template>
</xsl:stylesheet>
