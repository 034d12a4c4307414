<?xml version="1.0" encoding="utf-8"?>
<!-- The encoder page: the state. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" />
  <xsl:template match="/*">
    <html>
      <head><title>Encoder</title></head>
      <body>
        <h1>Encoder</h1>
        <table>
          <xsl:for-each select="//*[not(*)]">
            <tr><td><xsl:value-of select="local-name(..)" /></td><td><xsl:value-of select="local-name()" /></td><td><xsl:value-of select="." /></td></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
