<?xml version="1.0" encoding="utf-8"?>
<!-- The potentiometer page: the state, and the form fields that HttpPostHandler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" />
  <xsl:template match="/*">
    <html>
      <head><title>Potentiometer</title></head>
      <body>
        <h1>Potentiometer</h1>
        <table>
          <xsl:for-each select="//*[not(*)]">
            <tr><td><xsl:value-of select="local-name(..)" /></td><td><xsl:value-of select="local-name()" /></td><td><xsl:value-of select="." /></td></tr>
          </xsl:for-each>
        </table>
        <form method="post">
          Name <input type="text" name="Name" value="{*[local-name()='Name']}" />
          <input type="submit" value="Set" />
        </form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
